/*
 * Keeps each level's best score in memory, mirrored to Unity PlayerPrefs under the level name. The
 * constructor seeds a fixed set of level keys, reading saved values or defaulting to -1.
 * UpdateProgress, ResetProgress and UnLockAll write through to PlayerPrefs and then have Campaign
 * rebuild its scores, which it reads back through GetScore.
 */
using System.Collections.Generic;

namespace CylaTro
{
	public class CampaignProgress
	{
		private static CampaignProgress instance = new CampaignProgress();
		public static CampaignProgress GetProgress()
		{
			return instance;
		}
		
		private CampaignProgress()
		{
			ReadProgress();
		}

		/// <summary>
		/// Values follow Campaign.Score.Number: -1 means not unlocked, 0 means unlocked, and above
		/// 0 is a won score.
		/// </summary>
		private Dictionary<string,int> levelProgress = new Dictionary<string, int>();

		public int GetScore(string levelName)
		{
			if (levelProgress.ContainsKey(levelName))
			{
				return levelProgress[levelName];
			}
			return -1;
		}

		private void ReadProgress()
		{
			// Each family has a fixed count of numbered keys. A level name outside these sets
			// appears only after UpdateProgress adds it.
			for (int i=1;i<=13;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("TotalWar."+i.ToString()))
				{
					levelProgress.Add("TotalWar."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("TotalWar."+i.ToString()));
				}
				else
				{
					levelProgress.Add("TotalWar."+i.ToString(),-1);
				}
			}
			for (int i=1;i<=13;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("War."+i.ToString()))
				{
					levelProgress.Add("War."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("War."+i.ToString()));
				}
				else
				{
					levelProgress.Add("War."+i.ToString(),-1);
				}
			}
			for (int i=1;i<=12;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("Mining."+i.ToString()))
				{
					levelProgress.Add("Mining."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("Mining."+i.ToString()));
				}
				else
				{
					levelProgress.Add("Mining."+i.ToString(),-1);
				}
			}
			for (int i=1;i<=11;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("MammothGames."+i.ToString()))
				{
					levelProgress.Add("MammothGames."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("MammothGames."+i.ToString()));
				}
				else
				{
					levelProgress.Add("MammothGames."+i.ToString(),-1);
				}
			}
			if (UnityEngine.PlayerPrefs.HasKey("MammothGames.1a"))
			{
				levelProgress.Add("MammothGames.1a",UnityEngine.PlayerPrefs.GetInt("MammothGames.1a"));
			}
			else
			{
				levelProgress.Add("MammothGames.1a",-1);
			}

			for (int i=1;i<=12;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("TargetPractice."+i.ToString()))
				{
					levelProgress.Add("TargetPractice."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("TargetPractice."+i.ToString()));
				}
				else
				{
					levelProgress.Add("TargetPractice."+i.ToString(),-1);
				}
			}

			for (int i=1;i<=12;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("MammothSchool."+i.ToString()))
				{
					levelProgress.Add("MammothSchool."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("MammothSchool."+i.ToString()));
				}
				else if (i==1)
				{
					levelProgress.Add("MammothSchool."+i.ToString(),0);
				}
				else
				{
					levelProgress.Add("MammothSchool."+i.ToString(),-1);
				}
			}

			for (int i=1;i<=5;i++)
			{
				if (UnityEngine.PlayerPrefs.HasKey("Demo."+i.ToString()))
				{
					levelProgress.Add("Demo."+i.ToString(),UnityEngine.PlayerPrefs.GetInt("Demo."+i.ToString()));
				}
				else
				{
					levelProgress.Add("Demo."+i.ToString(),-1);
				}
			}
		}

		private void SaveProgress(string levelName,int score)
		{
			UnityEngine.PlayerPrefs.SetInt(levelName,score);
		}

		public void UpdateProgress(string levelName, int score)
		{
			if (levelProgress.ContainsKey(levelName))
			{
				// Only a higher score replaces the stored one: with 120 stored and a new 90, the
				// entry keeps 120 and 120 is saved again.
				if (score>levelProgress[levelName])
				{
					levelProgress[levelName] = score;
				}
			}
			else
			{
				// A name that ReadProgress did not seed is accepted with whatever score arrives.
				levelProgress.Add(levelName,score);
			}
			SaveProgress(levelName,levelProgress[levelName]);
			// Runs after the save so that Campaign's paws and visibility reflect the new best.
			Campaign.Current().RegenerateScores();
		}

		public void ResetProgress()
		{
			// Clearing and rereading drops names added only by UpdateProgress and restores the
			// seeded key set before every entry is overwritten with -1.
			levelProgress.Clear();
			ReadProgress();
			// The keys are copied to a list so the dictionary is not enumerated while its values
			// are being written.
			foreach (string l in new List<string>(levelProgress.Keys))
			{
				levelProgress[l]=-1;
				SaveProgress(l,-1);
			}
			// Reopens the first school level, matching the default that ReadProgress gives a new
			// player.
			levelProgress["MammothSchool.1"]=0;
			SaveProgress("MammothSchool.1",0);
			Campaign.Current().RegenerateScores();
		}
		
		public void UnLockAll()
		{
			foreach (string l in new List<string>(levelProgress.Keys))
			{
				// Only entries at -1 change, so won scores survive an unlock.
				if (levelProgress[l]==-1)
				{
					levelProgress[l]=0;
					SaveProgress(l,0);
				}
			}
			Campaign.Current().RegenerateScores();
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int i=0;
			foreach (string l in levelProgress.Keys)
			{
				i++;
				sb.Append(l+" "+levelProgress[l]).Append("   ");
				// Breaks the output into lines of five entries.
				if (i%5==0)
				{
					sb.AppendLine(string.Empty);
				}
			}
			return sb.ToString();
		}
	}
}
