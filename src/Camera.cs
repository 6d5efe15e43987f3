using System;
using System.Drawing;

namespace SpriteExtractor
{
	public class Camera
	{
		/// <summary>
		/// How far W/A/S/D move the view, in sheet pixels
		/// </summary>
		private const float Step = 16;

		/// <summary>
		/// The offset of the sheet, in sheet pixels
		/// </summary>
		public Vector2 Position;

		/// <summary>
		/// The scale of the sheet on screen
		/// </summary>
		public float Zoom = 1;

		/// <summary>
		/// Maps a sheet point p to (p + Position) * Zoom on screen
		/// </summary>
		public Matrix Matrix;

		private SpriteEditor editor;

		public Camera(SpriteEditor editor)
		{
			this.editor = editor;
			this.RecalculateMatrix();
		}

		/// <summary>
		/// Rebuild the matrix from Position and Zoom, and redraw the editor
		/// </summary>
		public void RecalculateMatrix()
		{
			this.Matrix = new Matrix(this.Zoom, 0, 0, this.Zoom, this.Position.X * this.Zoom, this.Position.Y * this.Zoom);
			this.editor.Invalidate();
		}

		/// <summary>
		/// Turn a screen point into the sheet pixel under it
		/// </summary>
		public Point ToLocal(Point point)
		{
			var local = Vector2.Transform(new Vector2(point.X, point.Y), Matrix.Invert(this.Matrix));
			return new Point((int)Math.Floor(local.X), (int)Math.Floor(local.Y));
		}

		/// <summary>
		/// Show what lies above
		/// </summary>
		public void MoveUp()
		{
			this.Position.Y += Step;
			this.RecalculateMatrix();
		}

		/// <summary>
		/// Show what lies below
		/// </summary>
		public void MoveDown()
		{
			this.Position.Y -= Step;
			this.RecalculateMatrix();
		}

		/// <summary>
		/// Show what lies to the left
		/// </summary>
		public void MoveLeft()
		{
			this.Position.X += Step;
			this.RecalculateMatrix();
		}

		/// <summary>
		/// Show what lies to the right
		/// </summary>
		public void MoveRight()
		{
			this.Position.X -= Step;
			this.RecalculateMatrix();
		}

		/// <summary>
		/// Double the zoom
		/// </summary>
		public void ZoomIn()
		{
			this.Zoom *= 2;
			this.RecalculateMatrix();
		}

		/// <summary>
		/// Halve the zoom
		/// </summary>
		public void ZoomOut()
		{
			this.Zoom /= 2;
			this.RecalculateMatrix();
		}
	}
}
