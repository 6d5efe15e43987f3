namespace SpriteExtractor
{
	/// <summary>
	/// Makes a sprite of the opaque pixels in a dragged rectangle
	/// </summary>
	public class BoxTool : SelectTool
	{
		public BoxTool(SpriteEditor editor) : base(editor)
		{
		}

		protected override void Finish(bool click)
		{
			if (!click && this.Editor.Sheet != null)
				this.Editor.CalculateBounds(this.Area);
		}
	}
}
