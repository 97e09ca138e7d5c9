/*
 * A picture box that shows either its face or its back, tracks which one is showing, and plays
 * optional flip and hide sounds when Sound is on. Clicks go to the parent VisualBoard, which
 * decides through the game board whether the card turns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Max_Memory
{
	public class VisualCard : PictureBox
	{
		/// <summary>
		/// Width and height of every card, and also the grid step VisualBoard uses to lay cards
		/// out.
		/// </summary>
		public const int SIZE = 36;

		// Index of the card in the board
		private int			m_index = 0;

		// The picture of this card
		private	Image		m_imgPicture = null;
		private	Image		m_imgBack = null;

		// The state of the card (showing picture or its back)
		private	bool		m_bolShowingPicture = false;

		/// <summary>
		/// Left null by the shorter constructors, so the play methods check before use.
		/// </summary>
		private Max_Memory.Sound m_sndFlip = null;
		private Max_Memory.Sound m_sndHide = null;
		
		// Public attributes
		private bool m_bolWithSound = true;
		public bool Sound
		{
			get { return this.m_bolWithSound; }
			set { this.m_bolWithSound = value; }
		}

		// Constructor Methods
		public VisualCard(int index, Image picture, Image back, Sound flip, Sound hide)
		{
			this.SizeMode = PictureBoxSizeMode.StretchImage;
			this.m_index = index;
			this.m_imgPicture = picture;
			this.m_imgBack = back;
			this.m_sndFlip = flip;
			this.m_sndHide = hide;
			InitializeComponent();
		}

		public VisualCard(int index, Image picture, Image back)
		{
			this.SizeMode = PictureBoxSizeMode.StretchImage;
			this.m_index = index;
			this.m_imgPicture = picture;
			this.m_imgBack = back;
			InitializeComponent();
		}

		public VisualCard(Image picture, Image back)
		{
			this.SizeMode = PictureBoxSizeMode.StretchImage;
			this.m_imgPicture = picture;
			this.m_imgBack = back;
			InitializeComponent();
		}

		/// <summary>
		/// Every card starts showing its back.
		/// </summary>
		private void InitializeComponent()
		{
			this.Image = this.m_imgBack;
			this.Width = VisualCard.SIZE;
			this.Height = VisualCard.SIZE;
			this.Visible = true;

			this.Click += new EventHandler(OnClick);
		}

		// Methods
		public void Flip()
		{
			// Toggles without sound; VisualBoard uses it to turn a missed pair back.
			if (m_bolShowingPicture)
			{
				this.Image = this.m_imgBack;
			}
			else
			{
				this.Image = this.m_imgPicture;
			}

			this.m_bolShowingPicture = !m_bolShowingPicture;
		}

		public void FlipWithSound()
		{
			if (m_bolShowingPicture)
			{
				this.Image = this.m_imgBack;
			}
			else
			{
				this.Image = this.m_imgPicture;
			}

			this.m_bolShowingPicture = !m_bolShowingPicture;
			PlayFlip();
		}

		/// <summary>
		/// Hide makes the control invisible but leaves the face/back state as it was.
		/// </summary>
		public void HideWithSound()
		{
			this.Hide();
			PlayHide();
		}

		/// <summary>
		/// Returns false when the face already shows, and true when this call turned it face up.
		/// </summary>
		public bool ShowPicture()
		{
			if (this.Image == this.m_imgPicture)
			{
				return false;
			}
			else
			{
				this.Image = this.m_imgPicture;
				this.m_bolShowingPicture = true;
				return true;
			}
		}
		
		/// <summary>
		/// The card must sit in a VisualBoard or the cast throws. The card itself is passed on as
		/// sender, which the board tests for.
		/// </summary>
		private void OnClick(object sender, EventArgs e)
		{
			VisualBoard parent = (VisualBoard) this.Parent;
			parent.OnClick(sender, e);
		}

		public int GetIndex()
		{
			return m_index;
		}

		private void PlayFlip()
		{
			if (this.m_sndFlip != null && this.Sound)
			{
				m_sndFlip.Play();
			}
		}

		private void PlayHide()
		{
			if(this.m_sndHide != null && this.Sound)
			{
				m_sndHide.Play();
			}
		}
	}
}
