using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SpriteExtractor
{
	/// <summary>
	/// The main window: the editor, the animation preview and the menus
	/// </summary>
	public class SpriteEditorForm : Form
	{
		/// <summary>
		/// The editor, filling the window
		/// </summary>
		public SpriteEditor Editor = new SpriteEditor();

		/// <summary>
		/// The preview of the selected sprites, on the right
		/// </summary>
		public AnimationViewer AnimationViewer;

		public SpriteEditorForm()
		{
			this.Text = "Sprite Extractor";
			this.ClientSize = new Size(800, 600);
			this.Editor.EditorForm = this;
			this.Editor.Dock = DockStyle.Fill;
			this.AnimationViewer = new AnimationViewer(this.Editor) { Dock = DockStyle.Right, Width = 128 };

			var file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Open…", null, (sender, e) => this.Open());
			file.DropDownItems.Add("New", null, (sender, e) => { this.Editor.Reset(); this.Editor.Invalidate(); });
			file.DropDownItems.Add("Export Sprites", null, (sender, e) => this.Export());

			var tools = new ToolStripMenuItem("Tools");
			tools.DropDownItems.Add("Trace Sheet", null, (sender, e) => this.Editor.Trace());
			tools.DropDownItems.Add("Select", null, (sender, e) => this.Editor.SetTool(new SelectTool(this.Editor)));
			tools.DropDownItems.Add("Fill", null, (sender, e) => this.Editor.SetTool(new FillTool(this.Editor)));
			tools.DropDownItems.Add("Box", null, (sender, e) => this.Editor.SetTool(new BoxTool(this.Editor)));
			tools.DropDownItems.Add("Lasso", null, (sender, e) => this.Editor.SetTool(new PolygonTool(this.Editor)));

			this.MainMenuStrip = new MenuStrip();
			this.MainMenuStrip.Items.Add(file);
			this.MainMenuStrip.Items.Add(tools);

			// Docking takes the last added first, so the editor fills what the others leave.
			this.Controls.Add(this.Editor);
			this.Controls.Add(this.AnimationViewer);
			this.Controls.Add(this.MainMenuStrip);
		}

		private void Open()
		{
			using (var dialog = new OpenFileDialog { Filter = "Images|*.png;*.bmp;*.gif;*.jpg|All files|*.*" }) {
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.Editor.LoadFile(dialog.FileName);
			}
		}

		/// <summary>
		/// Save each sprite as a PNG beside the sheet, named after the sheet and its index
		/// </summary>
		private void Export()
		{
			if (this.Editor.Sheet == null)
				return;
			string name = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.Editor.Filename)), Path.GetFileNameWithoutExtension(this.Editor.Filename));
			for (int i = 0; i < this.Editor.Sprites.Count; i++) {
				using (var image = this.Editor.GetSpriteImage(this.Editor.Sprites[i])) {
					if (image != null)
						image.Save(name + "_" + i + ".png", ImageFormat.Png);
				}
			}
		}
	}
}
