namespace Max_Memory
{
	/// <summary>
	/// Class that contains information about the current difficulty
	/// </summary>
	public class Difficulty
	{
		///
		/// Difficulty levels
		///
		public const int DIFFICULT_EASY = 0;
		public const int DIFFICULT_MEDIUM = 1;
		public const int DIFFICULT_HARD = 2;

		///
		///Attributes
		///
		private int m_intLevel = 0;
		private int m_intRows = 0;
		private int m_intColumns = 0;


		///
		/// Constructor
		///
		public Difficulty(int level) {
			this.m_intLevel = level;
			SetDimensions();
		}

		///
		/// Gets the current level
		///
		public int GetLevel() {
			return m_intLevel;
		}

		///
		/// Counts the number of columns
		///
		public int CountColumns() {
			return m_intColumns;
		}

		///
		/// Counts the number of rows
		///
		public int CountRows() {
			return m_intRows;
		}

		///
		/// Counts number of cards
		///
		public int GetNumberCards() {
			int intNumber = 0;
			int intLinear = CountRows() * CountColumns();
			// An odd grid drops one card so every card has a partner. 5 x 5 gives 24 cards and
			// leaves one cell empty, while 4 x 4, 4 x 6, 4 x 8 and 6 x 6 fill every cell.
			if((intLinear % 2) == 0) {
				intNumber = intLinear;
			}
			else {
				intNumber = intLinear - 1;
			}
			return intNumber;
		}

		///
		/// Calculates the dimensions (rows and columns)
		///
		private void SetDimensions() {
			// The screen mode is read only once, at construction. A level outside 0 to 2 leaves 0
			// rows and 0 columns, so GetNumberCards returns 0.
			int intMode = UtilScreen.GetMode();
			switch(m_intLevel) {
				case (DIFFICULT_EASY):
					this.m_intRows = 4;
					this.m_intColumns = 4;
					break;
				case (DIFFICULT_MEDIUM):
					if(intMode == UtilScreen.LANDSCAPE) {
						this.m_intRows = 4;
						this.m_intColumns = 6;
					}
					else {
						this.m_intRows = 5;
						this.m_intColumns = 5;
					}
					break;
				case (DIFFICULT_HARD):
					if(intMode == UtilScreen.LANDSCAPE) {
						this.m_intRows = 4;
						this.m_intColumns = 8;
					}
					else {
						this.m_intRows = 6;
						this.m_intColumns = 6;
					}
					break;
			}
		}
	}
}
