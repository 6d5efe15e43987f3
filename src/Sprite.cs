using System.Drawing;

namespace SpriteExtractor
{
	public class Sprite
	{
		/// <summary>
		/// The area of the sheet the sprite covers
		/// </summary>
		public Rectangle Bounds;

		/// <summary>
		/// The origin, relative to the top-left corner of Bounds
		/// </summary>
		public Vector2 Origin;

		public Sprite(Rectangle bounds)
		{
			this.Bounds = bounds;
		}

		/// <summary>
		/// Set the origin, relative to the top-left corner of Bounds
		/// </summary>
		public void UpdateOrigin(int x, int y)
		{
			this.Origin = new Vector2(x, y);
		}
	}
}
