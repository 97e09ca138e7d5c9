using System;
using System.Reflection;
using System.Collections;
using System.Resources;
using System.Globalization;

namespace Max_Memory
{
	/// <summary>
	/// Singleton around a ResourceManager for one of six languages, selected by the LANGUAGE_ codes
	/// 0 to 5.
	/// </summary>
	public class UtilI18N
	{
		public const int LANGUAGE_ENGLISH = 0;
		public const int LANGUAGE_PORTUGUESE = 1;
		public const int LANGUAGE_FRENCH = 2;
		public const int LANGUAGE_GERMAN = 3;
		public const int LANGUAGE_ITALIAN = 4;
		public const int LANGUAGE_SPANISH = 5;
    
		private const String FILE_ENGLISH = "Max_Memory.Config.Messages.English";
		private const String FILE_PORTUGUESE = "Max_Memory.Config.Messages.Portuguese";
		private const String FILE_FRENCH = "Max_Memory.Config.Messages.French";
		private const String FILE_GERMAN = "Max_Memory.Config.Messages.German";
		private const String FILE_ITALIAN = "Max_Memory.Config.Messages.Italian";
		private const String FILE_SPANISH = "Max_Memory.Config.Messages.Spanish";
	    		
		private ResourceManager m_resMessages = null;

		// variável pra ser usada no singleton
		private static UtilI18N m_instance = null;

		// construtor
		private UtilI18N(int language)
		{
			this.m_resMessages = GetResource(language);
		}


		/** 
		 * Gets the instance in Singleton pattern
		 */
		public static UtilI18N GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new UtilI18N(UtilI18N.LANGUAGE_ENGLISH);
			}
			return m_instance;
		}

		// criar uma nova instancia de I18N com um determinado idioma
		public static UtilI18N GetInstance(int language)
		{
			m_instance = new UtilI18N(language);
			return m_instance;
		}

		// método para mudar o idioma de uma instância
		public void ChangeLanguage(int language)
		{
			this.m_resMessages = GetResource(language);
		}
		
		// método auxiliano para carregar um objeto do tipo ResourceManager que conterá a linguagem
		private static ResourceManager GetResource(int language)
		{
			ResourceManager resource = null;
			
			switch (language)
			{
				case LANGUAGE_ENGLISH:
					resource = new ResourceManager(FILE_ENGLISH, Assembly.GetExecutingAssembly());
					break;
				case LANGUAGE_FRENCH:
					resource = new ResourceManager(FILE_FRENCH, Assembly.GetExecutingAssembly());
					break;
				case LANGUAGE_GERMAN:
					resource = new ResourceManager(FILE_GERMAN, Assembly.GetExecutingAssembly());
					break;
				case LANGUAGE_ITALIAN:
					resource = new ResourceManager(FILE_ITALIAN, Assembly.GetExecutingAssembly());
					break;
				case LANGUAGE_PORTUGUESE:
					resource = new ResourceManager(FILE_PORTUGUESE, Assembly.GetExecutingAssembly());
					break;
				case LANGUAGE_SPANISH:
					resource = new ResourceManager(FILE_SPANISH, Assembly.GetExecutingAssembly());
					break;
			}
			return resource;
		}

		// método para pegar a mensagem na linguagem
		public string GetString(string key)
		{
			return m_resMessages.GetString(key);
		}

		/// <summary>
		/// Looks up one key in the given language without changing this instance's current
		/// language.
		/// </summary>
		public string GetString(int language, string key)
		{
			return UtilI18N.GetResource(language).GetString(key);
		}

		// método para converter string formatada em data
		public static DateTime GetDate(string str)
		{
			DateTimeFormatInfo formater = CultureInfo.CurrentCulture.DateTimeFormat;
			String shortFormat = formater.ShortDatePattern;

			DateTime dt = DateTime.ParseExact(str, shortFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeLocal);
			return dt;
		}

		//converte data string formatada de acordo com a máquina em data
		//para persistencia no banco usar este metodo.
		public static DateTime GetInvariantDate(string str)
		{
			String[] yMd;
			String strDay;
			DateTime dt;

			yMd = str.Trim().Split(new Char[] {'-'});
			strDay = yMd[2];
			if(strDay.IndexOf("T") != -1)
			{
				strDay = strDay.Substring(0,strDay.IndexOf("T"));
			}
			
			dt = new DateTime(Convert.ToInt16(yMd[0]),Convert.ToInt16(yMd[1]),Convert.ToInt16(strDay));
			
			return dt;
		}

		// converte objeto DateTime em String no fomato ano-mes-diaT00:00:00.000
		public static String GetDateYMD(DateTime dt)
		{
			String strFormatedDate = dt.Year + "-";
			String strValue = dt.Month.ToString() + "-";
			
			// Length 2 means a single-digit month plus its dash, so month 3 becomes "03-".
			if(strValue.Length == 2 )
			{
				strValue = "0" + strValue;
			}

			strFormatedDate = strFormatedDate + strValue;
			strValue = dt.Day.ToString();
						
			if(strValue.Length == 1 )
			{
				strValue = "0" + strValue;
			}	
			// The time is always midnight, in the same shape GetInvariantDate reads back.
			strFormatedDate = strFormatedDate + strValue + "T00:00:00.000";
			return strFormatedDate;
		}

		//converte decimal para visualização na tela com o numero de casas requerido
		public static String FormatValueToCurLocation(decimal value)
		{
			NumberFormatInfo formater = CultureInfo.CurrentCulture.NumberFormat;
			return value.ToString("N", formater);
		}

		/// <summary>
		/// Each record is changed in place: the decimal under strKey becomes culture-formatted
		/// text. The returned list holds the same Hashtables, and a value that is not a boxed
		/// decimal makes the cast throw.
		/// </summary>
		public static ArrayList FormatNumbersArray(ArrayList arFormat, String strKey )
		{
			ArrayList results = new ArrayList();

			for (int index = 0; index < arFormat.Count; index ++)
			{
				Hashtable htRecord = (Hashtable) arFormat[index];

				decimal value = (decimal)htRecord[strKey];
				NumberFormatInfo formater = CultureInfo.CurrentCulture.NumberFormat;
				htRecord.Remove(strKey);
				htRecord.Add(strKey, value.ToString("N", formater));
				results.Add(htRecord);
			}
			return results;
		}

		//converte decimal para persistencia no banco com o numero de casas requerido
		public static String FormatValueToUSLocation(decimal decValue)
		{
			NumberFormatInfo format = new CultureInfo("en-US",false).NumberFormat;
			// With no group separator and en-US "N" giving two decimals, 1234.5 becomes "1234.50",
			// not "1,234.50".
			format.NumberGroupSeparator = "";
			String formatedValue = decValue.ToString("N",format);
			return  formatedValue;
		}
	}
}
