using System;

namespace GGC_Sorting
{
	/// <summary>
	/// Summary description for MainThread.
	/// </summary>
	public class MainThread
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the clipboard, drag-and-drop and
		/// COM-based controls.
		/// </summary>
		[STAThread]
		private	static void Main()
		{
			// Blocks until the main form closes, then the process ends.
			System.Windows.Forms.Application.Run(new Form1());
		}
	}
}
