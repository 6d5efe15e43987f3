/*
 * Drives the main window on a freshly drawn sheet, through the same menu items and input handlers
 * a user reaches, covering loading, export, New, camera mapping and the preview's frame cycle.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SpriteExtractor.Tests
{
	public class FormTests
	{
		[Fact]
		public void LoadShowsTheSheetAndAMissingPathLoadsNothing()
		{
			using (var form = Sheet.Open()) {
				Assert.Equal(new Size(32, 24), new Size(form.Editor.Sheet.Width, form.Editor.Sheet.Height));
				Assert.Equal(Sheet.Orange, form.Editor.Sheet.Pixel(2, 2));
				Assert.NotNull(form.AnimationViewer.Animation);
			}
			using (var form = new SpriteEditorForm()) {
				// Neither a missing path nor a file of text may leave a sheet loaded.
				form.Editor.LoadFile(Path.Combine(Path.GetTempPath(), "missing.png"));
				Assert.Null(form.Editor.Sheet);
				string text = Path.GetTempFileName();
				File.WriteAllText(text, "not an image");
				form.Editor.LoadFile(text);
				Assert.Null(form.Editor.Sheet);
			}
		}

		[Fact]
		public void ExportWritesEachTracedSpriteInTheSheetsColours()
		{
			using (var form = Sheet.Open()) {
				Sheet.Menu(form, "Tools", "Trace Sheet");
				Sheet.Menu(form, "File", "Export Sprites");
				string folder = Path.GetDirectoryName(form.Editor.Filename);
				// The folder is new for each sheet, so the five files are sheet.png and one PNG
				// for each of the four traced sprites.
				Assert.Equal(5, Directory.GetFiles(folder).Length);
				using (var image = new Bitmap(Path.Combine(folder, "sheet_0.png"))) {
					// Sprite 0 spans sheet (2,2) to (6,6), the corner blue pixel included, so
					// image (4,0) is sheet (6,2), which is transparent.
					Assert.Equal(new Size(5, 5), image.Size);
					Assert.Equal(Sheet.Orange, image.GetPixel(0, 0));
					Assert.Equal(Sheet.Green, image.GetPixel(3, 3));
					Assert.Equal(Sheet.Blue, image.GetPixel(4, 4));
					Assert.Equal(0, image.GetPixel(4, 0).A);
				}
			}
		}

		[Fact]
		public void NewEmptiesTheEditor()
		{
			using (var form = Sheet.Open()) {
				form.Editor.Trace();
				form.Editor.Select(new Rectangle(0, 0, 32, 24));
				Sheet.Menu(form, "File", "New");
				Assert.Null(form.Editor.Sheet);
				Assert.Empty(form.Editor.Sprites);
				Assert.Empty(form.Editor.Selections);
				Sheet.Menu(form, "Tools", "Fill");
				// With no sheet, a fill click must make no sprite.
				Sheet.Raise(form.Editor, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
				Assert.Empty(form.Editor.Sprites);
			}
		}

		[Fact]
		public void CameraMapsScreenAndSheetBothWays()
		{
			using (var form = new SpriteEditorForm()) {
				var camera = form.Editor.Camera;
				camera.Position.X = -10;
				camera.Zoom = 2;
				camera.RecalculateMatrix();
				// The matrix maps p to (p - 10) * 2, so screen 40 is sheet 30; screen (1,-1) gives
				// (10.5,-0.5), floored to (10,-1).
				Assert.Equal(30, camera.ToLocal(new Point(40, 0)).X);
				Assert.Equal(40, Vector2.Transform(new Vector2(30, 0), camera.Matrix).X);
				Assert.Equal(new Point(10, -1), camera.ToLocal(new Point(1, -1)));
				camera.ZoomIn();
				Assert.Equal(20, camera.ToLocal(new Point(40, 0)).X);
				camera.MoveUp();
				Assert.True(camera.Position.Y > 0);
				Assert.Equal(-(int)camera.Position.Y, camera.ToLocal(new Point(40, 0)).Y);
				form.ClientSize = new Size(100, 300);
				// The 128-wide preview docked right takes more than the 100-pixel width, leaving
				// the filling editor none.
				Assert.Equal(0, form.Editor.Width);
			}
		}

		[Fact]
		public void PreviewPlaysTheSelectedSpritesAtTheirOrigins()
		{
			using (var form = Sheet.Open()) {
				var editor = form.Editor;
				editor.Trace();
				editor.Select(13, 3);
				editor.Select(27, 19, true);
				var animation = form.AnimationViewer.Animation;
				form.AnimationViewer.Step();
				Assert.Equal(new[] { editor.Sprites[1], editor.Sprites[3] }, animation.Frames);
				// With two frames, the first step moves from 0 to 1 and the second wraps back to
				// 0.
				Assert.Equal(1, animation.CurrentFrame);
				form.AnimationViewer.Step();
				Assert.Equal(0, animation.CurrentFrame);

				var frame = animation.Frames[0];
				using (var image = new Bitmap(128, 128))
				using (var g = Graphics.FromImage(image)) {
					animation.Draw(g);
					Assert.Equal(Sheet.Blue, image.GetPixel(64, 64));
					// The origin is expected at (64,64); frame 0 is blob B with origin (1,2), so
					// its top-left lands at (63,62) and column 62 lies outside it.
					Assert.Equal(Sheet.Blue, image.GetPixel(64 - (int)frame.Origin.X, 64 - (int)frame.Origin.Y));
					Assert.Equal(0, image.GetPixel(63 - (int)frame.Origin.X, 64).A);
				}
			}
		}
	}
}
