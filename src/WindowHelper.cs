using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Max_Memory
{
	public class WindowHelper
	{	
		private const int ERROR_ALREADY_EXISTS =	183;

		// Gets the current HWND
		[DllImport("coredll")]
		public static extern IntPtr GetCapture();

		// Sets the current HWND to foreground
		[DllImport("coredll.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("coredll.dll")]
		private static extern int GetLastError();

		[DllImport("coredll.dll", EntryPoint = "CreateMutexW", SetLastError = true)]
		private static extern int CreateMutex(IntPtr lpMutexAttributes, bool InitialOwner, string MutexName);

		public WindowHelper() {}

		public static bool SetForegroundForm(Form frm)
		{
			// Briefly capturing the mouse makes the form's window the capture window, so
			// GetCapture returns its handle.
			frm.Capture = true;
			IntPtr HWND = GetCapture();
			frm.Capture = false;
			return SetForegroundWindow(HWND); 
		}

		public static string GetAppPath()
		{
			string path = "";

			// CodeBase is a URI (file:///...), so its local path gives the folder. The trailing
			// separator lets callers append a file name directly.
			path	= System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			path   += Path.DirectorySeparatorChar;

			return path;
		}

		public static bool IsInstanceRunning()
		{
			// An application can determine whether another instance of itself is running by creating a named mutex with a specific name. 
			// If a call to this function fails with ERROR_ALREADY_EXISTS and its bInitialOwner variable is FALSE, 
			// there is another instance of the calling module that created the mutex name.

			string appName = Assembly.GetExecutingAssembly().GetName().Name;

			// A nonzero handle together with ERROR_ALREADY_EXISTS means another instance created
			// the mutex first. A zero handle counts as not running. The error is the one the runtime
			// kept right after CreateMutex, before any other call can overwrite it.
			if (CreateMutex(IntPtr.Zero, true, appName) != 0)
			{
				if (Marshal.GetLastWin32Error() == WindowHelper.ERROR_ALREADY_EXISTS)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
	}
}
