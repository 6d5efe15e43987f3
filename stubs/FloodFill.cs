// Stand-in for the queue-linear flood-fill library that the editor was written against, which no
// registry serves: EditableBitmap, the UpdateScreen delegate and UnsafeQueueLinearFloodFiller, with
// only the members that the editor calls.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SpriteExtractor
{
	/// <summary>
	/// The filler's own copy of a bitmap's pixels, as ARGB values row by row
	/// </summary>
	public class EditableBitmap
	{
		/// <summary>
		/// Size and pixels of the copy
		/// </summary>
		public int Width, Height;
		public int[] Pixels;

		public EditableBitmap(Bitmap bitmap)
		{
			this.Width = bitmap.Width;
			this.Height = bitmap.Height;
			this.Pixels = new int[this.Width * this.Height];
			var data = bitmap.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < this.Height; y++)
				Marshal.Copy(data.Scan0 + y * data.Stride, this.Pixels, y * this.Width, this.Width);
			bitmap.UnlockBits(data);
		}
	}

	/// <summary>
	/// Reports a filled pixel
	/// </summary>
	public delegate void UpdateScreenDelegate(ref int x, ref int y);

	/// <summary>
	/// Fills the pixels connected to a start pixel that are opaque exactly when it is
	/// </summary>
	public class UnsafeQueueLinearFloodFiller
	{
		/// <summary>
		/// The settings and the smallest rectangle holding every pixel of the last fill
		/// </summary>
		public EditableBitmap Bitmap;
		public Color FillColor;
		public bool FillDiagonally;
		public UpdateScreenDelegate UpdateScreen;
		public Rectangle Bounds;

		private bool[] filled;
		private bool opaque;

		public UnsafeQueueLinearFloodFiller(UnsafeQueueLinearFloodFiller configSource)
		{
			if (configSource != null) {
				this.Bitmap = configSource.Bitmap;
				this.FillColor = configSource.FillColor;
				this.FillDiagonally = configSource.FillDiagonally;
				this.UpdateScreen = configSource.UpdateScreen;
			}
		}

		/// <summary>
		/// Fill a horizontal run at a time from a point, queueing the runs above and below each
		/// </summary>
		public void FloodFill(Point start)
		{
			this.Bounds = Rectangle.Empty;
			var bitmap = this.Bitmap;
			if (bitmap == null || start.X < 0 || start.Y < 0 || start.X >= bitmap.Width || start.Y >= bitmap.Height)
				return;

			this.filled = new bool[bitmap.Width * bitmap.Height];
			this.opaque = (bitmap.Pixels[start.Y * bitmap.Width + start.X] >> 24 & 0xFF) > 0;
			int left = start.X, top = start.Y, right = start.X, bottom = start.Y;
			var queue = new Queue<Point>();
			queue.Enqueue(start);
			while (queue.Count > 0) {
				Point p = queue.Dequeue();
				if (!this.Matches(p.X, p.Y))
					continue;
				int first = p.X, last = p.X;
				while (this.Matches(first - 1, p.Y))
					first--;
				while (this.Matches(last + 1, p.Y))
					last++;
				for (int x = first; x <= last; x++) {
					int fx = x, fy = p.Y;
					this.filled[fy * bitmap.Width + fx] = true;
					bitmap.Pixels[fy * bitmap.Width + fx] = this.FillColor.ToArgb();
					if (this.UpdateScreen != null)
						this.UpdateScreen(ref fx, ref fy);
				}
				left = System.Math.Min(left, first);
				right = System.Math.Max(right, last);
				top = System.Math.Min(top, p.Y);
				bottom = System.Math.Max(bottom, p.Y);

				int from = this.FillDiagonally ? first - 1 : first, to = this.FillDiagonally ? last + 1 : last;
				foreach (int y in new[] { p.Y - 1, p.Y + 1 }) {
					bool inRun = false;
					for (int x = from; x <= to; x++) {
						bool matches = this.Matches(x, y);
						if (matches && !inRun)
							queue.Enqueue(new Point(x, y));
						inRun = matches;
					}
				}
			}
			this.Bounds = new Rectangle(left, top, right - left + 1, bottom - top + 1);
		}

		private bool Matches(int x, int y)
		{
			var bitmap = this.Bitmap;
			if (x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height || this.filled[y * bitmap.Width + x])
				return false;
			return ((bitmap.Pixels[y * bitmap.Width + x] >> 24 & 0xFF) > 0) == this.opaque;
		}
	}
}
