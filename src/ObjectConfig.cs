namespace Max_Memory
{
	/// <summary>
	/// Clase que contiene la configuración del programa
	/// </summary>
	public class ObjectConfig
	{
		/// <summary>
		/// Until set, the codes are 0, sound and first-time are false, and Difficulty is null.
		/// </summary>
		private int m_intLanguage;
		private bool m_bolSound;
		private int m_intTheme;
		private Difficulty m_difCurrent;
		private bool m_bolFirstTime;

		public ObjectConfig()
		{
	
		}

		/// <summary>
		/// Código del idioma
		/// </summary>
		public int Language
		{
			// Read through UtilConfig and passed to UtilI18N.GetInstance to choose the string
			// table for the forms and status panel.
			set
			{
				m_intLanguage = value;
			}
			get
			{
				return m_intLanguage;
			}
		}
		/// <summary>
		/// Código del tema
		/// </summary>
		public int Theme
		{
			set
			{
				m_intTheme = value;
			}
			get
			{
				return m_intTheme;
			}
		}
		/// <summary>
		/// Objeto que contiene la configuración del nivel de dificultad
		/// </summary>
		public Difficulty Difficulty
		{
			set
			{
				m_difCurrent = value;
			}
			get
			{
				return m_difCurrent;
			}
		}
		/// <summary>
		/// Habilita o deshabilita el audio
		/// </summary>
		public bool Sound
		{
			set
			{
				m_bolSound = value;
			}
			get
			{
				return m_bolSound;
			}
		}
		
		/// <summary>
		/// Indica si es la primera vez que se corre el programa
		/// </summary>
		public bool FirstTime
		{
			set
			{
				m_bolFirstTime = value;
			}
			get
			{
				return m_bolFirstTime;
			}
		}
	}
}
