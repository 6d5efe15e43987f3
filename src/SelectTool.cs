using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpriteExtractor
{
	/// <summary>
	/// Selects the sprite under a click, or every sprite a dragged rectangle touches; Shift adds
	/// </summary>
	public class SelectTool : ITool
	{
		protected SpriteEditor Editor;

		/// <summary>
		/// The dragged rectangle, while the left button is held
		/// </summary>
		protected Rectangle Area;
		private Point start;
		private bool dragging;
		private bool append;

		public SelectTool(SpriteEditor editor)
		{
			this.Editor = editor;
		}

		void ITool.Activate() { }
		void ITool.Deactivate() { }
		void ITool.KeyPress(KeyPressEventArgs e) { }
		void ITool.MouseClick(MouseEventArgs e) { }
		void ITool.MouseDoubleclick(MouseEventArgs e) { }

		/// <summary>
		/// Shift held appends to the selection
		/// </summary>
		public void KeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
				this.append = true;
		}

		public void KeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
				this.append = false;
		}

		/// <summary>
		/// Start, follow and end a drag of the left button
		/// </summary>
		public void MouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			this.dragging = true;
			this.start = e.Location;
			this.Area = new Rectangle(e.Location, new Size(1, 1));
		}

		public void MouseMove(MouseEventArgs e)
		{
			if (this.dragging)
				this.Area = Rectangle.FromLTRB(Math.Min(this.start.X, e.X), Math.Min(this.start.Y, e.Y),
					Math.Max(this.start.X, e.X) + 1, Math.Max(this.start.Y, e.Y) + 1);
		}

		public void MouseUp(MouseEventArgs e)
		{
			if (!this.dragging || e.Button != MouseButtons.Left)
				return;
			this.MouseMove(e);
			this.dragging = false;
			this.Finish(e.Location == this.start);
			this.Editor.Invalidate();
		}

		/// <summary>
		/// Act on the dragged Area, or on the pixel where the button was pressed and released
		/// </summary>
		protected virtual void Finish(bool click)
		{
			if (click)
				this.Editor.Select(this.start.X, this.start.Y, this.append);
			else
				this.Editor.Select(this.Area, this.append);
		}

		/// <summary>
		/// Draw the dragged rectangle
		/// </summary>
		public void Render(Graphics g)
		{
			if (this.dragging)
				g.DrawRectangle(Pens.Yellow, this.Area);
		}
	}
}
