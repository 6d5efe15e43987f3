using System;
using System.Linq;
using System.Windows.Forms;

namespace SpriteExtractor
{
	/// <summary>
	/// Plays the editor's selected sprites, in selection order
	/// </summary>
	public class AnimationViewer : Control
	{
		/// <summary>
		/// The animation of the loaded sheet
		/// </summary>
		public SpriteAnimation Animation;

		private SpriteEditor editor;

		private Timer timer = new Timer { Interval = 150 };

		public AnimationViewer(SpriteEditor editor)
		{
			this.editor = editor;
			this.DoubleBuffered = true;
			this.timer.Tick += (sender, e) => this.Step();
			this.timer.Start();
		}

		/// <summary>
		/// Make the selected sprites the frames, step to the next one and repaint
		/// </summary>
		public void Step()
		{
			if (this.Animation == null)
				return;
			this.Animation.Frames = this.editor.Selections.Select(i => this.editor.Sprites[i]).ToList();
			this.Animation.Update();
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Animation != null)
				this.Animation.Draw(e.Graphics);
		}
	}
}
