using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SpriteExtractor
{
	/// <summary>
	/// Plays sprites of a sheet one after another, each frame's origin at Position
	/// </summary>
	public class SpriteAnimation
	{
		/// <summary>
		/// Where each frame's origin is drawn
		/// </summary>
		public Vector2 Position;

		/// <summary>
		/// The sprites played, in order
		/// </summary>
		public List<Sprite> Frames = new List<Sprite>();

		/// <summary>
		/// Index of the frame shown, in Frames
		/// </summary>
		public int CurrentFrame;

		private RawImage sheet;

		public SpriteAnimation(RawImage sheet)
		{
			this.sheet = sheet;
		}

		/// <summary>
		/// Step to the next frame, back to the first after the last
		/// </summary>
		public void Update()
		{
			this.CurrentFrame = this.Frames.Count == 0 ? 0 : (this.CurrentFrame + 1) % this.Frames.Count;
		}

		/// <summary>
		/// Draw the current frame
		/// </summary>
		public void Draw(Graphics g)
		{
			if (this.CurrentFrame >= this.Frames.Count)
				return;
			Sprite frame = this.Frames[this.CurrentFrame];
			using (Bitmap image = this.sheet.GetSprite(frame)) {
				if (image == null)
					return;
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(image, new Rectangle((int)(this.Position.X - frame.Origin.X), (int)(this.Position.Y - frame.Origin.Y), image.Width, image.Height));
			}
		}
	}
}
