using System;

namespace Max_Memory
{
	/// <summary>
	/// Constants used throughout the application
	/// </summary>
	public class Constants
	{
		///
		/// Application name
		///
		public const string APP_NAME = "Max Memory";

		///
		/// Application version
		///
		public const string APP_VERSION = "1.0 Lite";
	}
}
