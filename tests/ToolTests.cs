/*
 * Checks each tool's effect on the sprites and selection of the drawn sheet, whose blobs trace to
 * sprites 0 to 3 in the first expected order.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SpriteExtractor.Tests
{
	public class ToolTests
	{
		/// <summary>
		/// Bounds alone, so a whole list compares in one assertion.
		/// </summary>
		private static Rectangle[] Bounds(SpriteEditor editor)
		{
			return editor.Sprites.Select(sprite => sprite.Bounds).ToArray();
		}

		[Fact]
		public void TraceFindsEachBlobWithItsOriginAtTheCentre()
		{
			using (var form = Sheet.Open()) {
				Sheet.Menu(form, "Tools", "Trace Sheet");
				var expected = new[] { new Rectangle(2, 2, 5, 5), new Rectangle(12, 2, 3, 5), new Rectangle(20, 2, 1, 7), new Rectangle(26, 18, 4, 4) };
				Assert.Equal(expected, Bounds(form.Editor));
				// Blob B is 3 by 5; its origin is expected at (1,2).
				Assert.Equal(new Vector2(1, 2), form.Editor.Sprites[1].Origin);
			}
			using (var form = Sheet.Open()) {
				// Only the two blobs inside columns 10 to 21 may be traced.
				form.Editor.Trace(new Rectangle(10, 0, 12, 24));
				Assert.Equal(new[] { new Rectangle(12, 2, 3, 5), new Rectangle(20, 2, 1, 7) }, Bounds(form.Editor));
			}
		}

		[Fact]
		public void FillPicksTheClickedBlobOnly()
		{
			using (var form = Sheet.Open()) {
				Sheet.Menu(form, "Tools", "Fill");
				foreach (var point in new[] { new Point(3, 3), new Point(20, 4), new Point(40, 4) })
					Sheet.Raise(form.Editor, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
				// The 4 by 4 result leaves out the blue pixel touching blob A only at a corner.
				Assert.Equal(new[] { new Rectangle(2, 2, 4, 4) }, Bounds(form.Editor));
			}
		}

		[Fact]
		public void SelectByClickAndRectangleAndShiftAdds()
		{
			using (var form = Sheet.Open()) {
				var editor = form.Editor;
				editor.Trace();
				Sheet.Menu(form, "Tools", "Select");
				// Start equals end, so this is a click on blob B.
				Sheet.Drag(editor, new Point(13, 3));
				Assert.Equal(new[] { 1 }, editor.Selections);
				// MouseUp ends the area at (22,4), giving LTRB (0,0,23,5) over sprites 0 to 2;
				// (10,10) is overwritten.
				Sheet.Drag(editor, new Point(0, 0), new Point(10, 10), new Point(22, 4));
				Assert.Equal(new[] { 0, 1, 2 }, editor.Selections.OrderBy(i => i));
				Sheet.Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
				Sheet.Drag(editor, new Point(27, 19));
				Assert.Equal(new[] { 0, 1, 2, 3 }, editor.Selections.OrderBy(i => i));
				Sheet.Raise(editor, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
				// Without Shift, an empty click clears the selection.
				Sheet.Drag(editor, new Point(8, 20));
				Assert.Empty(editor.Selections);
			}
		}

		[Fact]
		public void BoxFindsTheWholeBlobEvenPastTheSheetEdge()
		{
			using (var form = Sheet.Open()) {
				Sheet.Menu(form, "Tools", "Box");
				// The area passes the sheet edge yet blob C comes out whole; the second drag holds
				// no opaque pixel.
				Sheet.Drag(form.Editor, new Point(24, 16), new Point(40, 30));
				Sheet.Drag(form.Editor, new Point(8, 10), new Point(11, 14));
				Assert.Equal(new[] { new Rectangle(26, 18, 4, 4) }, Bounds(form.Editor));
			}
		}

		[Fact]
		public void LassoFindsTheWholeBlobInsideTheLoop()
		{
			using (var form = Sheet.Open()) {
				Sheet.Menu(form, "Tools", "Lasso");
				// The last point closes each loop; the small second loop holds no opaque pixel.
				Sheet.Drag(form.Editor, new Point(25, 17), new Point(31, 17), new Point(31, 23), new Point(25, 23), new Point(25, 17));
				Sheet.Drag(form.Editor, new Point(8, 10), new Point(11, 10), new Point(11, 14), new Point(8, 10));
				Assert.Equal(new[] { new Rectangle(26, 18, 4, 4) }, Bounds(form.Editor));
			}
		}

		[Fact]
		public void DeleteRemovesTheSelectedSprites()
		{
			using (var form = Sheet.Open()) {
				var editor = form.Editor;
				editor.Trace();
				var kept = new[] { editor.Sprites[1], editor.Sprites[3] };
				editor.Select(new Rectangle(0, 0, 4, 4));
				editor.Select(20, 5, true);
				Sheet.Raise(editor, "OnKeyUp", new KeyEventArgs(Keys.Delete));
				// Deleting sprites 0 and 2 leaves 1 and 3 in order.
				Assert.Equal(kept, editor.Sprites);
				Assert.Empty(editor.Selections);
			}
		}

		[Fact]
		public void ArrowKeysMoveTheFirstSelectedSpritesOrigin()
		{
			using (var form = Sheet.Open()) {
				var editor = form.Editor;
				editor.Trace();
				editor.Select(13, 3);
				editor.Select(3, 3, true);
				foreach (var key in new[] { Keys.Right, Keys.Right, Keys.Up })
					Sheet.Raise(editor, "OnKeyDown", new KeyEventArgs(key));
				// Only sprite 1, selected first, moves from (1,2) to (3,1).
				Assert.Equal(new Vector2(3, 1), editor.Sprites[1].Origin);
				Assert.Equal(new Vector2(2, 2), editor.Sprites[0].Origin);
			}
		}
	}
}
