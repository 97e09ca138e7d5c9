using System;
using System.Windows.Forms;
using System.Collections;

namespace Max_Memory
{
	/// <summary>
	/// Summary description for SimbBoard.
	/// </summary>
	public class SimbBoard
	{
		/// <summary>
		/// Return codes of FlipCard.
		/// </summary>
		public const int FLIPPED_FIRST_CARD = 0;
		public const int FLIPPED_ALREADY = 1;
		public const int FLIPPED_OK = 2;
		public const int FLIPPED_WRONG = 3;
		public const int GAME_OVER = 4;

		private Difficulty m_difDifficulty = null;
		private int[] m_aintMap = null;
		private DateTime m_dtimeStart = DateTime.Now;
		private DateTime m_dtimeOver;
		private int m_intFlipedCards = 0;
		private int m_intFlips = 0;
		private Hashtable m_hashFlipped;		
		private int m_intFirstFlip = -1;
	
		/// <summary>
		/// The map is built and shuffled once here. A new game needs a new board.
		/// </summary>
		public SimbBoard(Difficulty difficulty)
		{
			m_difDifficulty = difficulty;
			m_hashFlipped = new Hashtable();
			CreateMap();
			Scramble();
		}
		/// <summary>
		/// Genera el arreglo que representa el tablero
		/// </summary>
		private void CreateMap()
		{
			// Each value appears exactly twice: 16, 24 or 36 cards holding 0–7, 0–11 or 0–17. The
			// length must equal GetNumberCards, or IsOver never becomes true.
			switch(m_difDifficulty.GetLevel())
			{
				case Difficulty.DIFFICULT_EASY:
					m_aintMap = new int[]{0,0,1,1,2,2,3,3,4,4,5,5,6,6,7,7};
					break;
				case Difficulty.DIFFICULT_MEDIUM:
					m_aintMap = new int[]{0,0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,8,8,9,9,10,10,11,11};
					break;
				case Difficulty.DIFFICULT_HARD:
					m_aintMap = new int[]{0,0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,8,8,9,9,10,10,11,11,
					12,12,13,13,14,14,15,15,16,16,17,17};
					break;
			}
		}
		/// <summary>
		/// Indica el valor de la tarjeta de la posición 
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public int GetCardValue(int position)
		{
			return m_aintMap[position];
		}
		/// <summary>
		/// Cantidad de jugadas efectuadas
		/// </summary>
		/// <returns></returns>
		public int GetFlipsCount()
		{
			return m_intFlips;
		}
	
		/// <summary>
		/// Indica el estado de la tarjeta y cambia el tablero de ser necesario
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public int FlipCard(int index)
		{
			// A card already in m_hashFlipped gives FLIPPED_ALREADY, and that includes a pending
			// first card. On a mismatch the first card is removed again and the second is never
			// stored, so both can be picked later.
			int code = FLIPPED_FIRST_CARD;
			if(IsOver()==false)
			{
				if(m_hashFlipped.ContainsKey(index)==false)
				{
					if(m_intFirstFlip == -1)
					{
						m_intFirstFlip = index;
						m_hashFlipped[m_intFirstFlip] = m_intFirstFlip;
						code = FLIPPED_FIRST_CARD;
					}
					else
					{
						if(IsSameCard(index, m_intFirstFlip))
						{
							m_hashFlipped[index] = index;
							m_hashFlipped[m_intFirstFlip] = m_intFirstFlip;
							m_intFirstFlip = -1;
							// Flips counts pair attempts, not single cards. For example, 8 pairs
							// found with 3 misses gives 11.
							m_intFlips++;
							code = FLIPPED_OK;						
						}
						else
						{
							m_hashFlipped.Remove(m_intFirstFlip);
							m_intFirstFlip = -1;
							m_intFlips++;
							code = FLIPPED_WRONG;
						}
					}
				}
				else
				{
					code = FLIPPED_ALREADY;
				}
			}
			else
			{
				code = GAME_OVER;
			}
			return code;
		}

		/// <summary>
		/// Indica si dos tarjetas son iguales
		/// </summary>
		/// <param name="card1"></param>
		/// <param name="card2"></param>
		/// <returns></returns>
		private bool IsSameCard(int card1, int card2)
		{
			bool boolSame = false;
			// Side effect: a match adds 2 to m_intFlipedCards, so this must run once per pair.
			if(m_aintMap[card1]==m_aintMap[card2])
			{
				boolSame = true;
				m_intFlipedCards = m_intFlipedCards + 2;
			}
			return boolSame;
		}

		/// <summary>
		/// Indica si ya se encontraron todos los pares
		/// </summary>
		/// <returns></returns>
		public bool IsOver()
		{
			bool boolOver = false;
			if(m_intFlipedCards == m_difDifficulty.GetNumberCards())
			{				
				// Each call while the board is complete stamps the current time.
				m_dtimeOver = DateTime.Now;
				boolOver = true;
			}
			return boolOver;
		}

		/// <summary>
		/// Tiempo transcurrido durante el juego
		/// </summary>
		/// <returns></returns>
		public TimeSpan ElapsedTime()
		{
			TimeSpan timeElapsed;
			// Once all cards are matched, the time runs to the last m_dtimeOver recorded by
			// IsOver. Before that, it runs up to now.
			if(m_intFlipedCards == m_difDifficulty.GetNumberCards())
			{
				timeElapsed = m_dtimeOver.Subtract(m_dtimeStart);
			}
			else
			{
				timeElapsed = DateTime.Now.Subtract(m_dtimeStart);
			}
			// Whole seconds, as the Pocket PC's clock gave: the status bar and score files read hh:mm:ss.
			return new TimeSpan(timeElapsed.Ticks - timeElapsed.Ticks % TimeSpan.TicksPerSecond);
			
		}
		/// <summary>
		/// "Revuelve" el tablero
		/// </summary>
		private void Scramble()
		{
			// Each step swaps two entries, so every value still appears exactly twice.
			Random ran = new Random();
			int numCards = m_difDifficulty.GetNumberCards();
			for(int r = 0; r < m_difDifficulty.CountRows(); r++)
			{
				for(int c = 0; c < m_difDifficulty.CountColumns(); c++)
				{
					int index = r*m_difDifficulty.CountColumns() + c;
					if(!(numCards == 24 && index == 24))
					{
						int swap = ran.Next(0, numCards);
						int value = m_aintMap[index];
						m_aintMap[index] = m_aintMap[swap];
						m_aintMap[swap] = value;
					}
				}
			}
		}
	}
}
