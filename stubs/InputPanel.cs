// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Pocket PC's soft keyboard (SIP), whose
// library exists only on the device. No keyboard is shown: it keeps Enabled and raises
// EnabledChanged when Enabled changes, as the device's panel does. Like it, it is a Component,
// which its form disposes.
using System;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : System.ComponentModel.Component
	{
		private bool m_bolEnabled = false;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get
			{
				return m_bolEnabled;
			}
			set
			{
				if(m_bolEnabled != value)
				{
					m_bolEnabled = value;
					if(EnabledChanged != null)
					{
						EnabledChanged(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}
