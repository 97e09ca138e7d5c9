using System.Windows.Forms;

namespace Max_Memory
{
	public class VisualTurn
	{
		public const int FIRST_CARD = 0;
		public const int SECOND_CARD = 1;
		public const int SAME_CARD = 2;

		/// <summary>
		/// Static, so one lock is shared by every VisualTurn.
		/// </summary>
		private static bool m_bolLocked = false;
		public bool Locked
		{
			get{ return m_bolLocked; }
			set{ m_bolLocked = value; }
		}
				
		/// <summary>
		/// Holds the two cards of the current turn; the pointer alternates 0, 1, 0.
		/// </summary>
		private VisualCard[]		m_avscCards = new VisualCard[2];
		private	int					m_intPointer = 0;

		public VisualTurn() {}

		// Method addCard
		// Returns:
		// 0 if it was the first card of the turn
		// 1 if it was the second card of the turn
		// 2 if it was the same card
		public int addCard(VisualCard card)
		{
			this.Locked = true;
			int code = 0;

			// Add the card to the array
			this.m_avscCards[this.m_intPointer] = card;

			// If the two cards are not the same, turn the card
			if (!IsSameCard())
			{
				// If it is the first card
				if (this.m_intPointer == 0)
				{
					this.m_intPointer ++;
					code = VisualTurn.FIRST_CARD;
				}
					// Else if it is the second card
				else if (this.m_intPointer == 1)
				{
					// Both cards stay in the array after the turn closes so the board's timers can
					// still read them. The next card overwrites slot 0.
					this.m_intPointer = 0;
					code = VisualTurn.SECOND_CARD;
				}
			}
			else
			{
				// Picking the same card again clears that slot and leaves the pointer as it was,
				// so the turn still waits for a second card.
				this.m_avscCards[this.m_intPointer] = null;
				code = VisualTurn.SAME_CARD;
			}
			
			this.Locked = false;
			
			return code;
		}

		public VisualCard GetCard(int index)
		{
			return m_avscCards[index];
		}

		/// <summary>
		/// Only the second card of a turn can repeat the first: slot 1 still holds the former
		/// turn's card while the first card of a new turn is added.
		/// </summary>
		private bool IsSameCard()
		{
			if (m_intPointer == 1 && m_avscCards[0] == m_avscCards[1])
				return true;
			
			return false;
		}
	}
}
