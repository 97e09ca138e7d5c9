using System;
using System.Reflection;
using System.Drawing;
using System.Xml;
using System.Data;

namespace Max_Memory
{
	/// <summary>
	/// Maneja la información relacionada con el tema del programa
	/// </summary>
	public class Theme
	{
		/// <summary>
		/// Cargar la información acerca de los temas
		/// </summary>
		private Theme()
		{
			// Only the theme table is loaded here. Images and sounds wait for FillTheme.
			m_asmApp = Assembly.GetExecutingAssembly();
			LoadDataSet();
		}
		/// <summary>
		/// Carga la información del archivo XML en un dataset
		/// </summary>
		private void LoadDataSet()
		{
			// GetManifestResourceStream returns null for a missing resource name, and the reader
			// and Bitmap calls below then fail.
			XmlTextReader xmlreader = new XmlTextReader(m_asmApp.GetManifestResourceStream("Max_Memory.Themes.themes.xml"));
			m_dsetThemes = new DataSet();
			m_dsetThemes.ReadXml(xmlreader);
			xmlreader.Close();
		}
		/// <summary>
		/// Obtener Tema sin cargar los componentes del tema
		/// </summary>
		/// <returns></returns>
		public static Theme GetInstance()
		{
			// Single shared instance. This does not call FillTheme, so the images and sounds stay
			// null until a theme is filled.
			if(themeMain == null)
			{
				themeMain = new Theme();
			}
			return themeMain;
			
		}
		/// <summary>
		/// Obtener un tema por defecto
		/// </summary>
		/// <returns></returns>
		public static Theme GetDefaultInstance()
		{
			// Every call reloads theme 0, replacing whatever theme the shared instance held.
			if(themeMain == null)
			{
				themeMain = new Theme();
				themeMain.FillTheme(0);
			}
			else
			{
				themeMain.FillTheme(0);
			}
			return themeMain;
		}

		/// <summary>
		/// Coloca la información del tema seleccionado en el objeto
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public bool  FillTheme(int code)
		{
			bool boolFilled = false;
			// The order matters. SetPictures needs both the folder and the picture count set
			// above, and SetBackground needs the folder.
			m_intCode = code;
			m_strFolder = GetFolder(code);
			SetNumberCards();
			SetBackground();
			SetPictures();
			SetSounds();
			return boolFilled;
		}
		/// <summary>
		/// Obtener el código del tema que corresponde con el nombre ingresado
		/// </summary>
		/// <param name="language"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public int GetCode(int language, string name)
		{
			int code = -1;
			DataRow[] drows = null;
			string strField = null;
			strField = UtilI18N.GetInstance().GetString("Theme_Name_Field");			
			// Names are matched in the column named by the current language's Theme_Name_Field
			// string. Apostrophes are doubled for the Select filter syntax, and a null name is
			// matched as empty.
			drows = m_dsetThemes.Tables["Theme"].Select(strField + "='" + (name == null ? "" : name.Replace("'", "''")) + "'");
			if(drows != null && drows.Length > 0)
			{
				// -1 is returned when no row matches.
				code = Convert.ToInt32((drows[0]["Code"]).ToString());
			}
			return code;
		}

		/// <summary>
		/// Obtiene el nombre de la carpeta que contiene la información del tema
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		private string GetFolder(int code)
		{
			string folder = "";
			// For code 2 the filter reads "Code=2".
			DataRow[] drows = m_dsetThemes.Tables["Theme"].Select("Code=" + code + "");
			if(drows != null)
			{
				folder = ((drows[0]["Folder"]).ToString());
			}
			return folder;
		}
		/// <summary>
		/// Coloca el número de cartas correspondiente con el tema
		/// </summary>
		private void SetNumberCards()
		{
			DataRow[] drows = m_dsetThemes.Tables["Theme"].Select("Code=" + m_intCode + "");
			if(drows != null)
			{
				// NumberPictures sets how many numbered pictures SetPictures loads. The field
				// keeps 18 until a theme is filled.
				m_intNumberCards = Convert.ToInt32((drows[0]["NumberPictures"]).ToString());
			}
		}
		/// <summary>
		/// Coloca la imagen del fondo
		/// </summary>
		private void SetBackground()
		{
			// The background file depends on the screen mode, e.g. bg0.gif in portrait.
			m_bmpBackground = new Bitmap(m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + ".bg" + UtilScreen.GetMode()+ ".gif"));
		}
		/// <summary>
		/// Coloca los objetos de sonido
		/// </summary>
		private void SetSounds()
		{			
			m_sndWin = new Sound(m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + ".win.wav"));
			m_sndEqualValues = new Sound(m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + ".equal.wav"));
			m_sndDiffValues = new Sound(m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + ".diff.wav"));
			m_sndFlip = new Sound(m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + ".flip.wav"));
		}
		/// <summary>
		/// Obtiene la imagen del fondo
		/// </summary>
		/// <returns></returns>
		public Image GetBackground()
		{
			return m_bmpBackground;
		}

		/// <summary>
		/// Coloca las imagenes del dorso de la carta y de las cartas
		/// </summary>
		private void SetPictures()
		{
			// For a folder named F, picture 3 is loaded from Max_Memory.Themes.F.3.gif. Pictures
			// run from 0 to NumberPictures minus 1.
			m_imgCardBack = new Bitmap(m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + ".cardBack.gif"));
			m_aimgCards = new Image[m_intNumberCards];
			for(int i = 0; i < m_intNumberCards; i++)
			{
				m_aimgCards[i] = new Bitmap(
					m_asmApp.GetManifestResourceStream("Max_Memory.Themes." + m_strFolder + "." + i + ".gif"));
			}
		}
		/// <summary>
		/// Regresa la imagen del dorso de las cartas
		/// </summary>
		/// <returns></returns>
		public Image GetCardBack()
		{
			return m_imgCardBack;
		}

		/// <summary>
		/// Regresa la lista de imagenes de las cartas
		/// </summary>
		/// <returns></returns>
		public Image[] GetCardImages()
		{
			return m_aimgCards;
		}
		/// <summary>
		/// Obtiene el sonido cuando ya se terminó el juego
		/// </summary>
		/// <returns></returns>
		public Sound GetSoundWin()
		{
			return m_sndWin;
		}
		/// <summary>
		/// Obtiene el sonido cuando las cartas seleccionadas son iguales
		/// </summary>
		/// <returns></returns>
		public Sound GetSoundEqualValues()
		{
			return m_sndEqualValues;
		}
		/// <summary>
		/// Obtiene el sonido cuando las cartas seleccionadas son diferentes
		/// </summary>
		/// <returns></returns>
		public Sound GetSoundDistinctValues()
		{
			return m_sndDiffValues;
		}
		/// <summary>
		/// Obtiene el sonido de una carta volteada
		/// </summary>
		/// <returns></returns>
		public Sound GetSoundFlip()
		{
			return m_sndFlip;
		}

		/// <summary>
		/// Obtiene los nombres de los temas ordenados
		/// </summary>
		/// <param name="language"></param>
		/// <returns></returns>
		public string[] GetNames(int language)
		{
			string strField = "";
			string[] szNames = null;
			int intNames = 0;

			DataTable dtable = null;

			dtable = m_dsetThemes.Tables["Theme"];
			strField = UtilI18N.GetInstance().GetString("Theme_Name_Field");
			// Rows with a null name in that column fail the LIKE test and are left out. The result
			// is sorted ascending by name.
			DataRow[] drows = dtable.Select(strField + " LIKE '%' ", strField + " ASC ");
			intNames = drows.Length;
			if(intNames > 0)
			{
				szNames = new string[intNames];			
				for(int i = 0;i<intNames;i++)
				{
					szNames[i] = (drows[i][strField]).ToString();
				}
			}
			// Null, not an empty array, when no theme names are found.
			return szNames;
		}

		#region Member variables
		private Assembly m_asmApp = null;
		private string m_strFolder = null;
		private int m_intCode = 0;
		private DataSet m_dsetThemes = null; 
		private Image[] m_aimgCards = null;
		private Image m_imgCardBack = null;
		private Image m_bmpBackground = null;

		private int m_intNumberCards = 18;

		private Sound m_sndEqualValues = null;
		private Sound m_sndDiffValues = null;
		private Sound m_sndWin = null;
		private Sound m_sndFlip = null;

		/// <summary>
		/// Shared by GetInstance and GetDefaultInstance, so a theme filled through one is seen
		/// through the other.
		/// </summary>
		private static Theme themeMain = null;
		#endregion
	}
}
