using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpriteExtractor.Tests
{
	/// <summary>
	/// A sheet drawn for the tests, opened in a new window, and the user's input to it
	/// </summary>
	public static class Sheet
	{
		public static readonly Color Orange = Color.FromArgb(255, 255, 128, 0), Green = Color.FromArgb(255, 0, 160, 0), Blue = Color.FromArgb(255, 0, 0, 255);

		/// <summary>
		/// 32 by 24: blob A (2,2)-(5,5) orange and green, a blue pixel touching it only at the
		/// corner (6,6), blob B (12,2)-(14,6), a line one pixel wide at x = 20 and blob C (26,18)-(29,21)
		/// </summary>
		public static string Draw()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "sheet.png");
			using (var bitmap = new Bitmap(32, 24)) {
				using (var g = Graphics.FromImage(bitmap)) {
					g.Clear(Color.Transparent);
					g.FillRectangle(new SolidBrush(Orange), 2, 2, 2, 4);
					g.FillRectangle(new SolidBrush(Green), 4, 2, 2, 4);
					g.FillRectangle(Brushes.Blue, 6, 6, 1, 1);
					g.FillRectangle(Brushes.Blue, 12, 2, 3, 5);
					g.FillRectangle(Brushes.Blue, 20, 2, 1, 7);
					g.FillRectangle(new SolidBrush(Green), 26, 18, 4, 4);
				}
				bitmap.Save(path);
			}
			return path;
		}

		/// <summary>
		/// A new window with the sheet loaded
		/// </summary>
		public static SpriteEditorForm Open()
		{
			var form = new SpriteEditorForm();
			form.Editor.LoadFile(Draw());
			return form;
		}

		public static void Menu(Form form, string menu, string item)
		{
			var top = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text == menu);
			top.DropDownItems.Cast<ToolStripItem>().Single(m => m.Text == item).PerformClick();
		}

		/// <summary>
		/// Raise one of the editor's protected input handlers, such as OnMouseDown
		/// </summary>
		public static void Raise(Control control, string handler, EventArgs e)
		{
			typeof(SpriteEditor).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		public static void Drag(Control control, params Point[] points)
		{
			Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
			foreach (var point in points.Skip(1))
				Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
			var last = points.Last();
			Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, last.X, last.Y, 0));
		}
	}
}
