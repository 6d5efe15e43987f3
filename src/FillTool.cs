using System.Drawing;
using System.Windows.Forms;

namespace SpriteExtractor
{
	/// <summary>
	/// Makes a sprite of the pixels flood-filled from a click
	/// </summary>
	public class FillTool : ITool
	{
		private SpriteEditor editor;

		public FillTool(SpriteEditor editor)
		{
			this.editor = editor;
		}

		void ITool.Activate() { }
		void ITool.Deactivate() { }
		void ITool.KeyDown(KeyEventArgs e) { }
		void ITool.KeyUp(KeyEventArgs e) { }
		void ITool.KeyPress(KeyPressEventArgs e) { }
		void ITool.MouseDown(MouseEventArgs e) { }
		void ITool.MouseUp(MouseEventArgs e) { }
		void ITool.MouseMove(MouseEventArgs e) { }
		void ITool.MouseDoubleclick(MouseEventArgs e) { }
		void ITool.Render(Graphics g) { }

		/// <summary>
		/// Fill from the clicked pixel
		/// </summary>
		public void MouseClick(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				this.editor.PerformFloodFill(e.X, e.Y);
		}
	}
}
