using System;
using System.Windows.Forms;

namespace SpriteExtractor
{
	public static class Program
	{
		/// <summary>
		/// Open the editor window
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new SpriteEditorForm());
		}
	}
}
