using System;
using System.IO;

namespace Max_Memory
{
	public class Sound
	{
		private string m_fileName = null;
		private byte[] m_soundBytes = null;

		public Sound(string fileName)
		{
			m_fileName = fileName;
		}

		/// <summary>
		/// The whole stream is copied into memory with a single Read. The buffer is kept in the
		/// field, which keeps it alive while PlaySound reads it asynchronously.
		/// </summary>
		public Sound(Stream stream)
		{
			m_soundBytes = new byte[stream.Length];			
			stream.Read(m_soundBytes, 0, (int)stream.Length);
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
