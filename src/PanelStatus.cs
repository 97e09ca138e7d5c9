/*
 * Draws a black status strip with two yellow labels that read "Flips: n" and "Time: text" in the
 * configured language. Each property setter stores its value and rewrites its label, using the
 * localized prefix cached by RefreshLanguage. RefreshLanguage reloads both prefixes and redraws
 * both labels, so it can be called again after the language changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Max_Memory
{
	public class PanelStatus : System.Windows.Forms.Panel
	{
		#region Member Variables
		
		private DateTime m_dtimeStart;
		
		#endregion // Member Variables
		
		public string ElapsedTime
		{
			set
			{
				m_strElapsedTime = value;
				// The text is shown as given; this setter does no formatting.
				m_lblTimeCounter.Text = m_strTime + ": " + m_strElapsedTime;
			}
			get
			{
				return m_strElapsedTime;
			}
		}

		public int Flips
		{
			set
			{
				 m_intFlips = value;
				 m_lblFlipsCounter.Text = m_strFlip + ": " + m_intFlips.ToString();
			}
			get
			{
				return m_intFlips;
			}
		}
		
		private string m_strFlip = "";
		private string m_strTime = "";
		private System.Windows.Forms.Label m_lblFlipsCounter = null;
		private System.Windows.Forms.Label m_lblTimeCounter = null;
		/// <summary>
		/// Field initializers run before the constructor body, so this default is already set when
		/// RefreshLanguage first builds the time label.
		/// </summary>
		private string m_strElapsedTime = "00:00:00";
		private int m_intFlips = 0;

		public PanelStatus()
		{ 
			InitializeComponent();
			// Must follow InitializeComponent, because RefreshLanguage writes to the labels
			// created there.
			RefreshLanguage();
		}

			
		#region InitializeComponent 

		private void InitializeComponent()
		{
			this.BackColor = Color.Black;
			
			Font fFont;

			fFont = new Font("Verdana", 8.25F, FontStyle.Bold);

			//Create Flips Label for Control
			m_lblFlipsCounter = new System.Windows.Forms.Label();
			m_lblFlipsCounter.Text = "Flips: 0";
			m_lblFlipsCounter.Font = fFont;
			m_lblFlipsCounter.ForeColor = Color.Yellow;
			m_lblFlipsCounter.BackColor = this.BackColor;
			m_lblFlipsCounter.Height = 16;
			m_lblFlipsCounter.Width = 100;
			m_lblFlipsCounter.Top = 2;
			m_lblFlipsCounter.Left = 20;
			m_lblFlipsCounter.Visible = true;
			Controls.Add(m_lblFlipsCounter);

			//Create Time Label for Control
			m_lblTimeCounter = new System.Windows.Forms.Label();
			m_lblTimeCounter.Text = "Time:";
			m_lblTimeCounter.Font = fFont;
			m_lblTimeCounter.ForeColor = Color.Yellow;
			m_lblTimeCounter.BackColor = this.BackColor;
			m_lblTimeCounter.Height = 16;
			m_lblTimeCounter.Width = 100;
			m_lblTimeCounter.Top = 2;
			m_lblTimeCounter.Left = m_lblFlipsCounter.Left + m_lblFlipsCounter.Width + 5;
			m_lblTimeCounter.Visible = true;			
			Controls.Add(m_lblTimeCounter);

			m_dtimeStart = DateTime.Now;
		}
		#endregion InitializeComponent 

		public void RefreshLanguage()
		{
			UtilI18N i18n = UtilI18N.GetInstance(UtilConfig.GetInstance().GetConfig().Language);
			m_strFlip = i18n.GetString("Flips");
			m_lblFlipsCounter.Text = m_strFlip + ": " + m_intFlips.ToString();
			m_strTime = i18n.GetString("Time");
			m_lblTimeCounter.Text = m_strTime + ": " + m_strElapsedTime;
		}
	}
}
