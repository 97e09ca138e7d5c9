using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Max_Memory;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Max_Memory.Tests
{
	/// <summary>
	/// Base of the tests that use the program's folder and its shared instances: the settings and
	/// score files there are put back after each test, and each test starts from the shipped
	/// settings with no board.
	/// </summary>
	public abstract class AppFolder : IDisposable
	{
		private readonly Dictionary<string, byte[]> m_files = new Dictionary<string, byte[]>();

		protected AppFolder()
		{
			foreach(string name in new string[] { "config.xml", "ScoreEasy.xml", "ScoreMedium.xml", "ScoreHard.xml" })
			{
				m_files[name] = File.ReadAllBytes(WindowHelper.GetAppPath() + name);
			}
			UtilConfig.CreateInstance(null);
			UtilI18N.GetInstance(UtilI18N.LANGUAGE_ENGLISH);
			typeof(VisualBoard).GetField("vsbInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		public void Dispose()
		{
			foreach(KeyValuePair<string, byte[]> file in m_files)
			{
				File.WriteAllBytes(WindowHelper.GetAppPath() + file.Key, file.Value);
			}
		}

		protected static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach(Control control in parent.Controls)
			{
				T found = control as T;
				if(found != null && match(found))
				{
					return found;
				}
				found = Find(control, match);
				if(found != null)
				{
					return found;
				}
			}
			return null;
		}

		protected static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		protected static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Runs the window's messages, and so its timers, until done is true or 5 seconds pass.
		/// </summary>
		protected static void RunMessagesUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while(!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
