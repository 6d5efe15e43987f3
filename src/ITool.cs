using System.Drawing;
using System.Windows.Forms;

namespace SpriteExtractor
{
	/// <summary>
	/// A tool of the editor: it gets the editor's input in sheet coordinates and renders under
	/// the camera transform
	/// </summary>
	public interface ITool
	{
		/// <summary>
		/// The tool is chosen, or put away
		/// </summary>
		void Activate();
		void Deactivate();

		/// <summary>
		/// Keyboard input
		/// </summary>
		void KeyDown(KeyEventArgs e);
		void KeyUp(KeyEventArgs e);
		void KeyPress(KeyPressEventArgs e);

		/// <summary>
		/// Mouse input, in sheet coordinates
		/// </summary>
		void MouseClick(MouseEventArgs e);
		void MouseDown(MouseEventArgs e);
		void MouseUp(MouseEventArgs e);
		void MouseMove(MouseEventArgs e);
		void MouseDoubleclick(MouseEventArgs e);

		/// <summary>
		/// Draw the tool's feedback on the sheet
		/// </summary>
		void Render(Graphics g);
	}
}
