using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SpriteExtractor
{
	/// <summary>
	/// The lasso: makes a sprite of the opaque pixels inside a dragged loop
	/// </summary>
	public class PolygonTool : ITool
	{
		private SpriteEditor editor;

		/// <summary>
		/// The loop so far, while the left button is held
		/// </summary>
		private List<Point> points;

		public PolygonTool(SpriteEditor editor)
		{
			this.editor = editor;
		}

		void ITool.Activate() { }
		void ITool.Deactivate() { }
		void ITool.KeyDown(KeyEventArgs e) { }
		void ITool.KeyUp(KeyEventArgs e) { }
		void ITool.KeyPress(KeyPressEventArgs e) { }
		void ITool.MouseClick(MouseEventArgs e) { }
		void ITool.MouseDoubleclick(MouseEventArgs e) { }

		/// <summary>
		/// Start, extend and close the loop with the left button
		/// </summary>
		public void MouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && this.editor.Sheet != null)
				this.points = new List<Point> { e.Location };
		}

		public void MouseMove(MouseEventArgs e)
		{
			if (this.points != null)
				this.points.Add(e.Location);
		}

		public void MouseUp(MouseEventArgs e)
		{
			if (this.points == null || e.Button != MouseButtons.Left)
				return;
			if (this.points.Count >= 3)
				this.editor.CreateSpriteFromPolygon(this.points);
			this.points = null;
			this.editor.Invalidate();
		}

		/// <summary>
		/// Draw the loop so far
		/// </summary>
		public void Render(Graphics g)
		{
			if (this.points != null && this.points.Count > 1)
				g.DrawLines(Pens.Yellow, this.points.ToArray());
		}
	}
}
