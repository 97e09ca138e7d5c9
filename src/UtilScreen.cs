/*
 * Reports the primary screen's orientation: LANDSCAPE only when it is wider than tall, so a square
 * screen counts as PORTRAIT.
 */
using System.Windows.Forms;

namespace Max_Memory
{
	public class UtilScreen
	{
		// Modes
		public const int PORTRAIT = 0;
		public const int LANDSCAPE = 1;

		public UtilScreen()
		{}

		public static int GetMode()
		{
			int result = UtilScreen.PORTRAIT;

			if(Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
				result = UtilScreen.LANDSCAPE;

			return result;
		}
	}
}
