using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SpriteExtractor
{
	public class RawImage
	{
		/// <summary>
		/// A 32-bit ARGB copy of the sheet, drawn and painted on by the editor
		/// </summary>
		public Bitmap Image;

		/// <summary>
		/// Size of the sheet
		/// </summary>
		public int Width, Height;

		/// <summary>
		/// The sheet's pixels as loaded, row by row, as ARGB values
		/// </summary>
		private int[] pixels;

		public RawImage(Bitmap bitmap, string file)
		{
			this.Width = bitmap.Width;
			this.Height = bitmap.Height;
			this.Image = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(this.Image)) {
				g.CompositingMode = CompositingMode.SourceCopy;
				g.DrawImage(bitmap, new Rectangle(0, 0, this.Width, this.Height));
			}

			this.pixels = new int[this.Width * this.Height];
			var data = this.Image.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < this.Height; y++)
				Marshal.Copy(data.Scan0 + y * data.Stride, this.pixels, y * this.Width, this.Width);
			this.Image.UnlockBits(data);
		}

		/// <summary>
		/// The colour of a pixel as loaded; transparent outside the sheet
		/// </summary>
		public Color Pixel(int x, int y)
		{
			if (x < 0 || y < 0 || x >= this.Width || y >= this.Height)
				return Color.Transparent;
			return Color.FromArgb(this.pixels[y * this.Width + x]);
		}

		/// <summary>
		/// A new image of the sheet's pixels under a sprite's bounds, or null when they are empty
		/// </summary>
		public Bitmap GetSprite(Sprite sprite)
		{
			Rectangle bounds = sprite.Bounds;
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return null;

			var image = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
			var data = image.LockBits(new Rectangle(0, 0, bounds.Width, bounds.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			var row = new int[bounds.Width];
			for (int y = 0; y < bounds.Height; y++) {
				for (int x = 0; x < bounds.Width; x++)
					row[x] = this.Pixel(bounds.X + x, bounds.Y + y).ToArgb();
				Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, bounds.Width);
			}
			image.UnlockBits(data);
			return image;
		}
	}
}
