using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Max_Memory
{
	public class Sound
	{
		private string m_fileName = null;
		private byte[] m_soundBytes = null;
		private GCHandle m_gchSoundBytes;

		public Sound(string fileName)
		{
			m_fileName = fileName;
		}

		/// <summary>
		/// The whole stream is copied into memory with a single Read. PlaySound reads the buffer
		/// asynchronously after it returns, so the buffer is pinned, and stays in place, for as long
		/// as this sound lives.
		/// </summary>
		public Sound(Stream stream)
		{
			m_soundBytes = new byte[stream.Length];			
			stream.Read(m_soundBytes, 0, (int)stream.Length);
			m_gchSoundBytes = GCHandle.Alloc(m_soundBytes, GCHandleType.Pinned);
		}

		~Sound()
		{
			if(m_gchSoundBytes.IsAllocated)
			{
				m_gchSoundBytes.Free();
			}
		}

		public void Play()
		{
			// A file name takes precedence over bytes. Both calls return at once because of
			// SND_ASYNC.
			if(m_fileName != null)
			{
				SoundManager.WCE_PlaySound(m_fileName, IntPtr.Zero, (int) SoundManager.Flags.SND_ASYNC| (int) SoundManager.Flags.SND_FILENAME);
			}
			else if(m_soundBytes != null)
			{
				SoundManager.WCE_PlaySoundBytes(m_soundBytes, IntPtr.Zero, (int) SoundManager.Flags.SND_ASYNC| (int) SoundManager.Flags.SND_MEMORY);
			}
		}
	}
}
