using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace SpriteExtractor
{
	public class SpriteEditor : ScrollableControl
	{
		/// <summary>
		/// The sheet sprites are being pulled from
		/// </summary>
		public RawImage Sheet;

		/// <summary>
		/// Name of the file the sheet was generated from
		/// </summary>
		public string Filename;

		/// <summary>
		/// Sprites defined from the sheet
		/// </summary>
		public List<Sprite> Sprites = new List<Sprite>();

		/// <summary>
		/// Current Selections, indexed as IDs of Sprites
		/// </summary>
		public List<int> Selections = new List<int>();

		/// <summary>
		/// Brush for non-selected Sprites
		/// </summary>
		private SolidBrush SpriteBrush = new SolidBrush(Color.FromArgb(100, 0xFF, 0, 0));

		/// <summary>
		/// Brush for selected Sprites
		/// </summary>
		private SolidBrush SelectBrush = new SolidBrush(Color.FromArgb(100, 0, 0, 0xFF));
		
		/// <summary>
		/// Outline for non-selected Sprites
		/// </summary>
		private Pen SpritePen = Pens.Red;

		/// <summary>
		/// Outline for selected Sprites
		/// </summary>
		private Pen SelectPen = Pens.Blue;

		/// <summary>
		/// Event for new files being loaded
		/// </summary>
		public event EventHandler LoadedSprite;

		/// <summary>
		/// The parent GUI handle
		/// </summary>
		public SpriteEditorForm EditorForm;

		/// <summary>
		/// The filler used to flood-fill sheets
		/// </summary>
		private UnsafeQueueLinearFloodFiller filler = new UnsafeQueueLinearFloodFiller(null);

		/// <summary>
		/// The current Tool
		/// </summary>
		public ITool Tool;

		/// <summary>
		/// The current Camera
		/// </summary>
		public Camera Camera;

		public SpriteEditor()
		{
			this.InitializeComponent();

			this.ResizeRedraw = true;
			this.AllowDrop = true;
			this.Tool = new SelectTool(this);
			this.DoubleBuffered = true;

			filler.UpdateScreen = updatePixel;

			Camera = new Camera(this);

			Buffer = new Bitmap(this.Width, this.Height);
		}

		/// <summary>
		/// The filler calls this for each filled pixel, so every fill paints those pixels red on
		/// the sheet image itself.
		/// </summary>
		private void updatePixel(ref int x, ref int y)
		{
			this.Sheet.Image.SetPixel(x, y, Color.Red);
		}

		public void SetTool(ITool tool)
		{
			// The old tool is deactivated before the swap, and a null tool is allowed on either
			// side.
			if (this.Tool != null)
				this.Tool.Deactivate();

			this.Tool = tool;

			if (this.Tool != null)
				this.Tool.Activate();
		}

		/// <summary>
		/// Respond to keypress events
		/// </summary>
		/// <param name="e">Event arguments for the event</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (Tool != null)
				this.Tool.KeyDown(e);
			if (e.KeyCode == Keys.W)
				Camera.MoveUp();
			if (e.KeyCode == Keys.S)
				Camera.MoveDown();
			if (e.KeyCode == Keys.A)
				Camera.MoveLeft();
			if (e.KeyCode == Keys.D)
				Camera.MoveRight();

			if (e.KeyCode == Keys.Up)
				MoveOrigin(0, -1);
			if (e.KeyCode == Keys.Down)
				MoveOrigin(0, 1);
			if (e.KeyCode == Keys.Left)
				MoveOrigin(-1, 0);
			if (e.KeyCode == Keys.Right)
				MoveOrigin(1, 0);
		}

		protected void MoveOrigin(int x, int y)
		{
			if (Selections.Count > 0) {
				// Only the first selected sprite has its origin moved, even when several are
				// selected.
				var selected = this.Sprites[this.Selections[0]];
				selected.UpdateOrigin((int)selected.Origin.X + x, (int)selected.Origin.Y + y);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Respond to keyup events
		/// </summary>
		/// <param name="e">Event arguments for the event</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (this.Tool != null)
				this.Tool.KeyUp(e);
			if (e.KeyCode == Keys.Delete) {
				// Indices are removed highest first, so each removal leaves the lower indices
				// still pointing at the same sprites. Selections holds indices, so it is cleared
				// afterwards because the remaining entries would point at shifted sprites.
				foreach (var index in this.Selections.OrderByDescending(index => index)) {
					// Out-of-range indices are skipped so RemoveAt cannot throw.
					if (index < 0 || index >= Sprites.Count) {
						continue;
					}
					this.Sprites.RemoveAt(index);
				}
				this.Selections.Clear();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Respond to key input events
		/// </summary>
		/// <param name="e">Event arguments for the event</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (Tool != null)
				this.Tool.KeyPress(e);
		}

		/// <summary>
		/// Perform a flood fill to trace a sprite in the given image (this method is VERY slow and primitive)
		/// </summary>
		/// <param name="img">The image to trace over</param>
		/// <param name="x">The X coordinate to start tracing from</param>
		/// <param name="y">The Y coordinate to start tracing from</param>
		/// <returns>The bounds of the sprite</returns>
		public Rectangle TraceBox(ref RawImage img, int x, int y)
		{
			filler.FillColor = Color.Red;
			// Tracing joins pixels that touch only at a corner, unlike FillPick.
			filler.FillDiagonally = true;
			filler.FloodFill(new System.Drawing.Point(x, y));

			return filler.Bounds;
		}

		/// <summary>
		/// Perform a flood fill to create a sprite in the given image
		/// </summary>
		/// <param name="x">The X coordinate to check execute the fill with</param>
		/// <param name="y">The Y coordinate to check execute the fill with</param>
		public void PerformFloodFill(int x, int y)
		{
			this.FillPick(x, y);
		}

		/// <summary>
		/// Load a new sprite file into the editor
		/// </summary>
		/// <param name="file">The sprite file to load</param>
		public void LoadFile(string file)
		{
			if (!System.IO.File.Exists(file))
				return;

			Bitmap bitmap;
			try {
				bitmap = (Bitmap)System.Drawing.Image.FromFile(file);
			} catch (Exception) {
				// A file that is not a readable image loads nothing, like a missing one.
				return;
			}

			this.Filename = file;
			// The sheet keeps its own copy, so the decoded file is released at once.
			using (bitmap)
				this.Sheet = new RawImage(bitmap, file);
			// The filler works on its own wrapper of the sheet, so it must be rebuilt whenever a
			// new sheet is loaded.
			filler.Bitmap = new EditableBitmap(this.Sheet.Image);
			EditorForm.AnimationViewer.Animation = new SpriteAnimation(Sheet) { Position = new Vector2(64, 64) };

			if (LoadedSprite != null)
				this.LoadedSprite(this, new EventArgs());
			AutoScrollMinSize = new Size(Sheet.Width, Sheet.Height);

			this.Invalidate();
		}

		public void Reset()
		{
			// Sprites and selections are cleared together so no index outlives its sprite, and the
			// filler lets go of the old sheet so a fill finds nothing.
			Sheet = null;
			filler.Bitmap = null;
			AutoScrollMinSize = new Size(Width, Height);
			Selections.Clear();
			Sprites.Clear();
		}

		private Bitmap Buffer;

		/// <summary>
		/// Handle scrolling on the surface
		/// </summary>
		/// <param name="se">Event arguments for scrolling</param>
		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			if (se.ScrollOrientation == ScrollOrientation.HorizontalScroll)
				this.Camera.Position.X = -se.NewValue;
			if (se.ScrollOrientation == ScrollOrientation.VerticalScroll)
				this.Camera.Position.Y = -se.NewValue;

			this.Camera.RecalculateMatrix();

			this.Invalidate();
		}

		/// <summary>
		/// Render the current sheet
		/// </summary>
		/// <param name="e">Event arguments, contains a Graphics object for drawing</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.Draw(e.Graphics);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Buffer is rebuilt on every resize so it always matches the control size that Draw
			// copies it into; a control sized to nothing keeps the old one.
			if (Width > 0 && Height > 0) {
				if (Buffer != null)
					Buffer.Dispose();
				Buffer = new Bitmap(Width, Height);
			}
			this.Invalidate();
		}

		/// <summary>
		/// Draw the current sheet & sprites
		/// </summary>
		/// <param name="screen">The Graphics object to use for rendering</param>
		protected void Draw(Graphics screen)
		{
			// Do not render if we have no sheet
			if (this.Sheet == null)
				return;
			// The scene is drawn into Buffer rather than straight to the screen so the magnifier
			// below can sample the finished frame.
			using (Graphics g = Graphics.FromImage(Buffer)) {
				g.Clear(Color.Transparent);
				g.ResetTransform();
				// GDI+ prepends each transform, so the translate applies first and the scale
				// second: a sheet point p lands at (p + Position) * Zoom. With Position.X = -10
				// and Zoom = 2, sheet x = 30 lands at screen x = 40.
				g.ScaleTransform(this.Camera.Zoom, this.Camera.Zoom);
				g.TranslateTransform(this.Camera.Position.X, this.Camera.Position.Y);
				g.InterpolationMode = InterpolationMode.NearestNeighbor;

				g.DrawImage(this.Sheet.Image, 0, 0, this.Sheet.Width, this.Sheet.Height);

				for (int i = 0; i < this.Sprites.Count; i++) {
					g.FillRectangle(this.Selections.Contains(i) ? SelectBrush : SpriteBrush, this.Sprites[i].Bounds);
					g.DrawRectangle(this.Selections.Contains(i) ? SelectPen : SpritePen, this.Sprites[i].Bounds);
					// The origin is relative to the sprite's top-left corner and is drawn as a
					// single magenta pixel.
					g.FillRectangle(Brushes.Magenta, new System.Drawing.Rectangle((int)(this.Sprites[i].Bounds.Left + this.Sprites[i].Origin.X), (int)(this.Sprites[i].Bounds.Top + this.Sprites[i].Origin.Y), 1, 1));
				}

				// CurrentPoint is in screen space, so it is turned into sheet space before the
				// white cursor pixel is drawn under the camera transform.
				var cursor = Camera.ToLocal(CurrentPoint);
				g.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(cursor.X, cursor.Y, 1, 1));

				if (Tool != null)
					Tool.Render(g);
			}
			screen.DrawImage(Buffer, 0, 0, Width, Height);

			// Nearest-neighbour keeps the enlarged pixels sharp.
			screen.InterpolationMode = InterpolationMode.NearestNeighbor;

			// The magnifier sits 128 pixels in from the right edge, at the top.
			var magnifierX = Width - 128;

			// A 16x16 area of the buffer centred on the cursor is stretched to 96x96, a 6x
			// enlargement. Buffer is in screen space, so CurrentPoint is used without conversion.
			screen.DrawImage(Buffer, new System.Drawing.Rectangle(
				magnifierX, 0, 96, 96
			), new System.Drawing.Rectangle(
				CurrentPoint.X - 8, CurrentPoint.Y - 8, 16, 16
			), GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Load the first file dropped onto the surface
		/// </summary>
		/// <param name="e">Event arguments for the drop</param>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);

			Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
			if (files != null) {
				// Only the first file is loaded when several are dropped.
				string file = files.GetValue(0).ToString();
				// The load is queued with BeginInvoke so the drop handler returns before the file
				// is read and the editor is rebuilt.
				this.BeginInvoke(new Action(() => LoadFile(file)));
			}
		}

		/// <summary>
		/// Accept files being dragged onto the surface
		/// </summary>
		/// <param name="e">Event arguments for the drag</param>
		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Methods used for scanning a sheet and finding different sprites
		/// </summary>
		/// <param name="area">The rectangle to be searched for alpha values</param>
		public void CalculateBounds(Rectangle area)
		{
			// These sentinels stay unchanged when no pixel in the area has alpha above zero.
			int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;

			// The scan is clamped to the sheet, so an area that runs past the edge is cut short.
			for (int y = area.Top; y < area.Bottom && y < this.Sheet.Height; y++) {
				for (int x = area.Left; x < area.Right && x < this.Sheet.Width; x++) {
					if (this.Sheet.Pixel(x, y).A > 0) {
						if (x < left)
							left = x;
						if (x > right)
							right = x;
						if (y < top)
							top = y;
						if (y > bottom)
							bottom = y;
					}
				}
			}


			if (left == int.MaxValue || top == int.MaxValue || right == int.MinValue || bottom == int.MinValue)
				return;

			if (left < area.X || top < area.Y || right > area.Right || bottom > area.Bottom)
				return;

			// Width and height count the first and the last opaque pixel. Pixels at x = 2 and x = 5
			// give a width of 4.
			Sprites.Add(new Sprite(new Rectangle(left, top, right - left + 1, bottom - top + 1)));
		}

		/// <summary>
		/// Trace the entire image, creating sprite objects wherever bounding boxes are found
		/// </summary>
		public void Trace()
		{
			if (this.Sheet == null)
				return;

			this.Trace(new Rectangle(0, 0, this.Sheet.Width, this.Sheet.Height));
		}

		/// <summary>
		/// Trace and create sprite objects around a smaller area than the entire image
		/// </summary>
		/// <param name="rect">The rectangle encompassing the area to be scanned</param>
		public void Trace(Rectangle rect)
		{
			RawImage img = this.Sheet;

			// Iterate over the area, finding whether or not there is a sprite at each pixel
			for (int y = rect.Top; y < rect.Bottom; y++) {
				for (int x = rect.Left; x < rect.Right; x++) {
					if (img.Pixel(x, y).A > 0) {
						bool found = false;
						// Pixels already inside an existing sprite are skipped, so each blob is
						// flood-filled once rather than once per pixel.
						foreach (var sprite in Sprites) {
							if (sprite.Bounds.Contains(new Point(x, y)))
								found = true;
						}

						if (found)
							continue;

						Rectangle box = TraceBox(ref img, x, y);

						// Offset the origin of the sprite by half of its size
						Sprite newbox = new Sprite(box) { Origin = new Vector2(box.Width / 2, box.Height / 2) };
						foreach (var sprite in Sprites) {
							// A new box that touches an existing sprite is merged into it instead
							// of being added. Boxes (0,0,10,10) and (5,5,10,10) become
							// (0,0,15,15).
							if (sprite.Bounds.IntersectsWith(newbox.Bounds) || sprite.Bounds.Contains(newbox.Bounds) ||
								newbox.Bounds.Contains(sprite.Bounds)) {
								int minx = Math.Min(sprite.Bounds.Left, newbox.Bounds.Left);
								int miny = Math.Min(sprite.Bounds.Top, newbox.Bounds.Top);
								int maxx = Math.Max(sprite.Bounds.Right, newbox.Bounds.Right);
								int maxy = Math.Max(sprite.Bounds.Bottom, newbox.Bounds.Bottom);
								sprite.Bounds = new Rectangle(minx, miny, maxx - minx, maxy - miny);
								found = true;
								break;
							}
						}

						if (!found)
							this.Sprites.Add(newbox);
					}
				}
			}

			this.Invalidate();
		}

		/// <summary>
		/// Create a selection out of the given bounds
		/// </summary>
		/// <param name="rect">The rectangle that represents the selection to be made</param>
		public void Select(Rectangle rect, bool append = false)
		{
			if (!append) {
				this.Selections.Clear();
			}

			// Every sprite the rectangle touches is added, and indices are never duplicated.
			for (int i = 0; i < this.Sprites.Count; i++)
				if (rect.IntersectsWith(this.Sprites[i].Bounds) && !this.Selections.Contains(i))
					this.Selections.Add(i);
		}

		/// <summary>
		/// Attempt to create a selection at a given point
		/// </summary>
		/// <param name="x">The mouse X coordinate to check for a Sprite</param>
		/// <param name="y">The mouse Y coordinate to check for a Sprite</param>
		public void Select(int x, int y, bool append = false)
		{
			if (!append) {
				this.Selections.Clear();
			}

			// Only the first sprite containing the point is added, even where sprites overlap.
			for (int i = 0; i < this.Sprites.Count; i++)
				if (this.Sprites[i].Bounds.Contains(x, y) && !this.Selections.Contains(i)) {
					this.Selections.Add(i);
					break;
				}
		}

		/// <summary>
		/// Attempt to create a selection that contains a targeted Sprite
		/// </summary>
		/// <param name="sprite">The target Sprite, if present it will be selected</param>
		public void Select(Sprite sprite)
		{
			this.Selections.Clear();
			// Sprites are matched by reference. If the sprite is not in the list, the selection
			// stays empty.
			for (int i = 0; i < this.Sprites.Count; i++)
				if (this.Sprites[i] == sprite) {
					this.Selections.Add(i);
					break;
				}
		}

		/// <summary>
		/// Create a new Sprite encompassing an area using a collection of points to be weaved into a polygon
		/// </summary>
		/// <param name="points">The vertices of the polygon - should be fairly big</param>
		public void CreateSpriteFromPolygon(List<Point> points)
		{
			System.Windows.Media.PathGeometry path = new System.Windows.Media.PathGeometry();
			for (int i = 1; i < points.Count; i++)
				path.AddGeometry(new System.Windows.Media.LineGeometry(new System.Windows.Point(points[i - 1].X, points[i - 1].Y), new System.Windows.Point(points[i].X, points[i].Y)));
			// The bounds come from the joined line segments and are truncated to whole pixels.
			Rectangle rectangle = new Rectangle((int)path.Bounds.Left, (int)path.Bounds.Top, (int)path.Bounds.Width, (int)path.Bounds.Height);
			Polygon polygon = new Polygon(points);

			int minx = int.MaxValue, miny = int.MaxValue, maxx = int.MinValue, maxy = int.MinValue;

			for (int y = rectangle.Top; y < rectangle.Bottom; y++) {
				for (int x = rectangle.Left; x < rectangle.Right; x++) {
					var pixel = this.Sheet.Pixel(x, y);
					if (pixel.A > 0)
						if (polygon.Contains(x, y)) {
							// Each found pixel widens the box, clamped to the sheet edges.
							minx = Math.Max(0, Math.Min(minx, x));
							miny = Math.Max(0, Math.Min(miny, y));
							maxx = Math.Min(this.Sheet.Width, Math.Max(maxx, x));
							maxy = Math.Min(this.Sheet.Height, Math.Max(maxy, y));
						}
				}
			}

			// A sprite is only added when at least one opaque pixel lies inside the polygon.
			if (minx != int.MaxValue && miny != int.MaxValue && maxx != int.MinValue && maxy != int.MinValue) {
				var sprite = new Sprite(new Rectangle(minx, miny, maxx - minx + 1, maxy - miny + 1));
				this.Sprites.Add(sprite);
			}

			this.Invalidate();
		}

		/// <summary>
		/// Flood-fill from a point and create a Sprite from the filled area
		/// </summary>
		/// <param name="x">The X coordinate to start the fill from</param>
		/// <param name="y">The Y coordinate to start the fill from</param>
		public void FillPick(int x, int y)
		{
			filler.FillColor = Color.Red;
			// A click fill joins only pixels that share an edge, so diagonal neighbours stay
			// separate.
			filler.FillDiagonally = false;
			filler.FloodFill(new System.Drawing.Point(x, y));

			// Fills one pixel wide or one pixel tall do not become sprites.
			if (filler.Bounds.Width > 1 && filler.Bounds.Height > 1)
				this.Sprites.Add(new Sprite(filler.Bounds));

			this.Invalidate();
		}

		/// <summary>
		/// Mouse event methods, this uses transformation to convert mouse events from
		/// screen space into local space, used for Camera support
		/// </summary>
		protected MouseEventArgs TransformMouseArgs(MouseEventArgs e)
		{
			System.Drawing.Point transform = Camera.ToLocal(e.Location);

			return new MouseEventArgs(e.Button, e.Clicks, transform.X, transform.Y, e.Delta);
		}

		/// <summary>
		/// Respond to mouse click events
		/// </summary>
		/// <param name="e">Event arguments for the mouse event</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if (this.Tool != null)
				this.Tool.MouseClick(TransformMouseArgs(e));
		}

		/// <summary>
		/// Respond to mouse down events
		/// </summary>
		/// <param name="e">Event arguments for the mouse event</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (this.Tool != null)
				this.Tool.MouseDown(TransformMouseArgs(e));

			if (e.Button == MouseButtons.Middle) {
				Panning = true;
				LastPoint = e.Location;
				CurrentPoint = e.Location;
			}
		}

		/// <summary>
		/// Respond to mouse up events
		/// </summary>
		/// <param name="e">Event arguments for the mouse event</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (this.Tool != null)
				this.Tool.MouseUp(TransformMouseArgs(e));

			if (e.Button == MouseButtons.Middle) {
				Panning = false;
			}
		}

		private bool Panning;
		private Point LastPoint;

		private Point CurrentPoint;

		/// <summary>
		/// Respond to mouse move events
		/// </summary>
		/// <param name="e">Event arguments for the mouse event</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (this.Tool != null)
				this.Tool.MouseMove(TransformMouseArgs(e));

			// Focus is taken on every mouse move so keyboard input reaches this control while the
			// cursor is over it.
			this.Focus();

			CurrentPoint = e.Location;

			if (Panning) {
				int x = CurrentPoint.X - LastPoint.X;
				int y = CurrentPoint.Y - LastPoint.Y;

				Camera.Position.X += x;
				Camera.Position.Y += y;

				// The scroll bars are kept in step with the camera while panning with the middle
				// button.
				AutoScrollPosition = new Point((int)-Camera.Position.X, (int)-Camera.Position.Y);

				Camera.RecalculateMatrix();

				// LastPoint moves with each step, so every move adds only the change since the
				// last event.
				LastPoint = CurrentPoint;
			}

			this.Invalidate();
		}

		/// <summary>
		/// Respond to mouse double-click events
		/// </summary>
		/// <param name="e">Event arguments for the mouse event</param>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			if (this.Tool != null)
				this.Tool.MouseDoubleclick(TransformMouseArgs(e));
		}

		/// <summary>
		/// Respond to mouse wheel scrolls (for zooming)
		/// </summary>
		/// <param name="e">Event arguments for the mouse event</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (e.Delta > 0)
				this.Camera.ZoomIn();
			else if (e.Delta < 0)
				this.Camera.ZoomOut();

			if (Sheet != null)
				AutoScrollMinSize = new Size((int)(Sheet.Width * Camera.Zoom) + 1, (int)(Sheet.Height * Camera.Zoom) + 1);
			if (this.GetScrollState(ScrollStateHScrollVisible))
				this.Camera.Position.X = AutoScrollPosition.X;
			if (this.GetScrollState(ScrollStateVScrollVisible))
				this.Camera.Position.Y = AutoScrollPosition.Y;

			this.Camera.RecalculateMatrix();
		}

		private Keys[] SpecialKeys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right };

		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys would otherwise be used for focus navigation and never reach OnKeyDown.
			// Listing them here sends them to MoveOrigin.
			if (SpecialKeys.Contains(keyData))
				return true;
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Get a GDI Image from a target Sprite
		/// </summary>
		/// <param name="sprite">The target Sprite to extract an image from</param>
		/// <returns>An Image representing the Sprite</returns>
		public System.Drawing.Image GetSpriteImage(Sprite sprite)
		{
			// This returns null when no sheet is loaded.
			if (Sheet != null)
				return Sheet.GetSprite(sprite);

			return null;
		}

		/// <summary>
		/// Methods defined by VisualStudio
		/// </summary>  
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SpriteEditor
			// 
			this.Name = "SpriteEditor";
			this.Size = new System.Drawing.Size(400, 359);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components = null;
	}
}
