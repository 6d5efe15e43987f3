// Stand-in for WPF's PresentationCore, which Mono lacks: LineGeometry and PathGeometry with only the
// members that the editor calls. Point and Rect are the real ones from WindowsBase.
namespace System.Windows.Media
{
	/// <summary>
	/// A line between two points
	/// </summary>
	public class LineGeometry
	{
		/// <summary>
		/// The ends of the line
		/// </summary>
		public Point StartPoint, EndPoint;

		public LineGeometry(Point startPoint, Point endPoint)
		{
			this.StartPoint = startPoint;
			this.EndPoint = endPoint;
		}
	}

	/// <summary>
	/// A path of lines
	/// </summary>
	public class PathGeometry
	{
		/// <summary>
		/// The union of its lines' bounds
		/// </summary>
		public Rect Bounds = Rect.Empty;

		/// <summary>
		/// Add a line to the path
		/// </summary>
		public void AddGeometry(LineGeometry line)
		{
			var bounds = new Rect(line.StartPoint, line.EndPoint);
			// Mono's Rect.Union of an empty Rect gives NaN sizes, so the first line is taken whole.
			if (this.Bounds.IsEmpty)
				this.Bounds = bounds;
			else
				this.Bounds.Union(bounds);
		}
	}
}
