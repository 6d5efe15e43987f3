namespace SpriteExtractor
{
	public struct Vector2
	{
		/// <summary>
		/// The coordinates
		/// </summary>
		public float X, Y;

		public Vector2(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}

		/// <summary>
		/// Transform a point by a matrix, as a row vector
		/// </summary>
		public static Vector2 Transform(Vector2 v, Matrix m)
		{
			return new Vector2(v.X * m.M11 + v.Y * m.M21 + m.M31, v.X * m.M12 + v.Y * m.M22 + m.M32);
		}
	}
}
