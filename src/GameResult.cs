/*
 * Holds one game's player name, flip count and time; FrmScores sets Player from the name box
 * before handing the result to UtilScore.Add.
 */
using System;

namespace Max_Memory
{
	public class GameResult
	{
		private string m_strPlayer;
		private int m_intFlips;
		private TimeSpan m_tspTime;

		public string Player
		{
			set
			{
				m_strPlayer = value;
			}
			get
			{
				return m_strPlayer;
			}
		}

		public int Flips
		{
			set
			{
				m_intFlips = value;
			}
			get
			{
				return m_intFlips;
			}
		}
		public TimeSpan Time
		{
			set
			{
				m_tspTime = value;
			}
			get
			{
				return m_tspTime;
			}
		}
	}
}
