/*
 * Keeps one shared ObjectConfig with the game's language, sound, theme, difficulty and first-run
 * settings, read from and written to an XML file. GetInstance loads config.xml from the
 * application folder on first use, and CreateInstance replaces the shared instance with one loaded
 * from a given path. ReadFromXML fills a new ObjectConfig node by node. The static Save writes the
 * same five elements under a Config root, so a saved file reads back into equal values.
 */
using System;
using System.Text;
using System.Xml;

namespace Max_Memory
{
	public class UtilConfig
	{				
		/// <summary>
		/// Shared instance; CreateInstance overwrites it, so earlier callers may still hold a
		/// replaced object.
		/// </summary>
		private static UtilConfig m_instance = null;
		
		// Constants for node tags
		private const string KEY_THEME_CODE = "ThemeCode";
		private const string KEY_LANGUAGE = "Language";
		private const string KEY_SOUND = "Sound";
		private const string KEY_DIFFICULTY = "Difficulty";
		private const string KEY_FIRST_TIME = "FirstTime";
		private const string KEY_CONFIG = "Config";
		private const string XML_FILE = "config.xml";

		private ObjectConfig m_objConfig = null;

		// Constructor
		private UtilConfig(string file)
		{
			// A null path falls back to config.xml beside the executable.
			if(file == null)
			{
				this.m_objConfig = UtilConfig.LoadDefault();
			}
			else
			{
				this.m_objConfig = UtilConfig.Load(file);
			}
		}

		// Instance Methods
		public static UtilConfig GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new UtilConfig(null);
			}

			return m_instance;
		}

		public static UtilConfig CreateInstance(string file)
		{
			m_instance = new UtilConfig(file);
			return m_instance;
		}

		public ObjectConfig GetConfig()
		{
			return this.m_objConfig;
		}

		// XML methods
		private static ObjectConfig LoadDefault()
		{
			return ReadFromXML(WindowHelper.GetAppPath() + XML_FILE);
		}

		public static ObjectConfig Load(string file)
		{
			return ReadFromXML(file);
		}

		public static void Save(ObjectConfig obj, string file)
		{
			XmlTextWriter wrt = new XmlTextWriter(file,Encoding.UTF8);
			wrt.Formatting = Formatting.Indented;
			wrt.Indentation = 3;
			wrt.WriteStartDocument();
			wrt.WriteStartElement(KEY_CONFIG);
			wrt.WriteElementString(KEY_LANGUAGE, obj.Language.ToString());
			wrt.WriteElementString(KEY_SOUND, obj.Sound.ToString());
			wrt.WriteElementString(KEY_THEME_CODE, obj.Theme.ToString());
			// Difficulty is stored as its level number, which ReadFromXML passes back to the
			// Difficulty constructor.
			wrt.WriteElementString(KEY_DIFFICULTY, obj.Difficulty.GetLevel().ToString());
			wrt.WriteElementString(KEY_FIRST_TIME, obj.FirstTime.ToString());
			wrt.WriteEndElement();
			wrt.WriteEndDocument();
			wrt.Flush();
			wrt.Close();
		}

		public void Save()
		{
			UtilConfig.Save(m_objConfig, WindowHelper.GetAppPath() + XML_FILE);
		}

		public void Save(string file)
		{
			// Unlike Load and the static Save, the file name here is taken relative to the
			// application folder.
			UtilConfig.Save(m_objConfig, WindowHelper.GetAppPath() + file);
		}

		private static ObjectConfig ReadFromXML(string file)
		{
			ObjectConfig obj = new ObjectConfig();
			XmlTextReader tr = null;
			tr = new XmlTextReader(file);
			tr.XmlResolver = null;
			tr.WhitespaceHandling = WhitespaceHandling.None;
			// MoveToContent moves to the Config root. Its name matches no case, so the default
			// branch steps into its first child.
			tr.MoveToContent();

			while ((!tr.EOF))
			{
				switch (tr.Name)
				{
					case KEY_THEME_CODE:
						obj.Theme = Convert.ToInt32(tr.ReadElementString());
						break;

					case KEY_SOUND:
						string sound = tr.ReadElementString();
						// Compared case-insensitively with "True", which is what bool.ToString
						// writes; any other text gives false.
						if (sound.ToUpper().Equals(Boolean.TrueString.ToUpper()))
							obj.Sound = true;
						else
							obj.Sound = false;
						break;

					case KEY_LANGUAGE:
						obj.Language = Convert.ToInt32(tr.ReadElementString());
						break;
						
					case KEY_DIFFICULTY:
						obj.Difficulty = new Difficulty(Convert.ToInt32(tr.ReadElementString()));
						break;

					case KEY_FIRST_TIME:
						string first_time = tr.ReadElementString();
						if (first_time.ToUpper().Equals(Boolean.TrueString.ToUpper()))
							obj.FirstTime = true;
						else
							obj.FirstTime = false;
						break;

					default:
						// Unknown nodes advance by one node, while the named cases move on through
						// ReadElementString, so the loop keeps going until EOF. Absent elements
						// leave the new object's initial values.
						tr.Read();
						break;
				}
			}
			tr.Close();
			return obj;
		}
	}
}
