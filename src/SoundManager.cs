using System;
using System.Runtime.InteropServices;

namespace Max_Memory
{
	
	public class SoundManager
	{
		/// <summary>
		/// Values are OR-ed together. SND_FILENAME or SND_MEMORY tells PlaySound how to read its
		/// first argument.
		/// </summary>
		public enum Flags
		{
			SND_SYNC = 0x0000 ,  // play synchronously (default) 
			SND_ASYNC = 0x0001 ,  // play asynchronously 
			SND_NODEFAULT = 0x0002 ,  // silence (!default) if sound not found 
			SND_MEMORY = 0x0004 ,  // pszSound points to a memory file
			SND_LOOP = 0x0008 ,  // loop the sound until next sndPlaySound 
			SND_NOSTOP = 0x0010 ,  // don't stop any currently playing sound 
			SND_NOWAIT = 0x00002000 ,  // don't wait if the driver is busy 
			SND_ALIAS = 0x00010000 ,  // name is a registry alias 
			SND_ALIAS_ID = 0x00110000 ,  // alias is a predefined id
			SND_FILENAME= 0x00020000 ,  // name is file name 
			SND_RESOURCE= 0x00040004 ,  // name is resource name or atom
		}

		/// <summary>
		/// Both declarations bind the same PlaySound export. Only the first parameter type differs,
		/// so a path string or in-memory WAV bytes can be passed. The result is nonzero on success.
		/// </summary>
		[DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
		public static extern int WCE_PlaySound(string szSound, IntPtr hMod, int flags);

		/// <summary>
		/// SetLastError lets a failure be read through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
		public static extern int WCE_PlaySoundBytes( byte[] szSound, IntPtr hMod, int flags);
	}
}
