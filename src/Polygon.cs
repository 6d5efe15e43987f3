/*
 * Tests a pixel against a closed loop of points by counting the loop edges crossed by a ray to its
 * right.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SpriteExtractor
{
	public class Polygon
	{
		private List<Point> points;

		public Polygon(List<Point> points)
		{
			this.points = points;
		}

		/// <summary>
		/// Whether a point lies inside, by the even-odd rule
		/// </summary>
		public bool Contains(int x, int y)
		{
			bool inside = false;
			for (int i = 0, j = this.points.Count - 1; i < this.points.Count; j = i++) {
				Point a = this.points[i], b = this.points[j];
				// An edge spanning y has ends at different heights, so the division never hits
				// zero.
				if ((a.Y > y) != (b.Y > y) && x < a.X + (b.X - a.X) * (double)(y - a.Y) / (b.Y - a.Y))
					inside = !inside;
			}
			return inside;
		}
	}
}
