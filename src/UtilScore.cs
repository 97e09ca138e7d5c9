using System;
using System.Xml;
using System.Data;

namespace Max_Memory
{
	/// <summary>
	/// High-score table for one difficulty, kept in its own XML file beside the executable.
	/// </summary>
	public class UtilScore
	{
		public const int MAX_POSITION = 10;
		private Difficulty m_difDifficulty = null;
		private DataSet m_dsetScore = null;
		private string m_xmlLocation = null;

		public UtilScore(Difficulty dif)
		{
			this.m_difDifficulty = dif;
			LoadDataSet();
		}

		// Low-level methods
		private void LoadDataSet()
		{
			XmlTextReader rdrXML = null;
			
			// Each level maps to its own file.
			switch (this.m_difDifficulty.GetLevel())
			{
				case Difficulty.DIFFICULT_EASY:
					m_xmlLocation = WindowHelper.GetAppPath() + "ScoreEasy.xml";
					break;
				case Difficulty.DIFFICULT_MEDIUM:
					m_xmlLocation = WindowHelper.GetAppPath() + "ScoreMedium.xml";
					break;
				case Difficulty.DIFFICULT_HARD:
					m_xmlLocation = WindowHelper.GetAppPath() + "ScoreHard.xml";
					break;
			}
			
			rdrXML = new XmlTextReader(m_xmlLocation);
			rdrXML.XmlResolver = null;
			m_dsetScore = new DataSet();
			m_dsetScore.ReadXml(rdrXML);
			rdrXML.Close();
		}

		
		public DataTable GetScore()
		{
			LoadDataSet();
			DataTable dtbl = m_dsetScore.Tables["Player"];

			return dtbl;
		}

		// High-level methods
		// Tests if the game result is a high-score
		public int IsHighScore(GameResult gmrResult)
		{
			int pos = 0;

			// The first row, by position, whose Time is greater gives the slot the new result
			// takes. When no row qualifies the result is 0.
			DataRow[] maxscore = m_dsetScore.Tables["Player"].Select(" Time > '" + gmrResult.Time.ToString() +  "'", "Position ASC");

			if (maxscore != null && maxscore.Length > 0)
			{
				pos = Convert.ToInt32(maxscore[0]["Position"].ToString());
			}
			
			return pos;
		}

		// Adds a game result to the high-score list. Returns its position in the list.
		// Returns 0 (zero) if the score is not a high-score
		public int Add(GameResult gmrResult)
		{
			int pos = this.IsHighScore(gmrResult);

			if(pos > 0)
			{
				// Inserts the new result in the position
				DataRow newResult = m_dsetScore.Tables["Player"].NewRow();
				newResult["Position"] = pos.ToString("00");
				newResult["Name"] = gmrResult.Player;
				newResult["Time"] = gmrResult.Time.ToString();
				newResult["Flips"] = gmrResult.Flips;
				// Positions are 1-based, hence pos - 1. Dropping the last row afterwards keeps the
				// table length unchanged.
				m_dsetScore.Tables["Player"].Rows.InsertAt(newResult, pos - 1);

				// Remove the last position
				int lastRowIndex = m_dsetScore.Tables["Player"].Rows.Count - 1;
				m_dsetScore.Tables["Player"].Rows.RemoveAt(lastRowIndex);
				
				// Rearranging the other positions
				DataRowCollection rows = m_dsetScore.Tables["Player"].Rows;
				// Rows below the new one move down one place, so inserting at 3 turns the old 03
				// into 04.
				for(int index = pos; index < rows.Count; index ++)
				{
					int oldPos = Convert.ToInt32(rows[index]["Position"]) + 1;
					rows[index]["Position"] = oldPos.ToString("00");
				}
			}

			// Changes the file
			m_dsetScore.AcceptChanges();
			// The file is rewritten even when the result did not qualify.
			m_dsetScore.WriteXml(m_xmlLocation);

			return pos;
		}
	}
}
