/*
 * Gathers per-shot records, per-game results and per-label death counts, and turns them into a
 * sorted scoreboard and into per-label, per-player queries. Several ShotStats entries can share
 * one shotId. CalculateScoreBoard merges them into one record per shot, then builds one ScoreRow
 * per player from the merged shots and the game results. GetScoreBoard reruns that calculation on
 * each call and returns the rows with the highest score first. scoreRows is filled only by that
 * calculation, so ToString shows the board from the last GetScoreBoard call.
 */
using CylaTro;



using System;



using System.Collections.Generic;



using System.Linq;



using System.Text;



namespace CylaTro



{



    public class Stats



    {



        /// <summary>
        /// Holds one entry per finished game. ResetStats leaves this list alone, so win and
        /// survivor totals keep building up across resets.
        /// </summary>
        private List<GameStats> gameStats = new List<GameStats>();



        /// <summary>
        /// Holds the raw shot records. One shot may have several entries with the same shotId, and
        /// they are merged only when the scoreboard is calculated.
        /// </summary>
        private List<ShotStats> shotStats = new List<ShotStats>();



        /// <summary>
        /// Rebuilt from scratch on each CalculateScoreBoard call.
        /// </summary>
        private List<ScoreRow> scoreRows = new List<ScoreRow>();



        /// <summary>
        /// Maps a label id to the number of dead objects that carried that label.
        /// </summary>
        private Dictionary<int, int> DeathsByLabel = new Dictionary<int, int>();







        public Stats()



        {



        }







        /// <summary>
        /// Only the shot records are replaced here; game results and the death record stay as they
        /// are.
        /// </summary>
        public void ResetStats()



        {



            this.shotStats = new List<ShotStats>();



        }







        public void UpdateForGame(GameStats stat)



        {



            this.gameStats.Add(stat);



        }







        public void UpdateForShot(ShotStats stat)



        {



            this.shotStats.Add(stat);



        }







        public ScoreRow[] GetScoreBoard()



        {



            this.CalculateScoreBoard();



            ScoreRow[] returnItems = this.scoreRows.ToArray();



            // ScoreRow compares by score in ascending order, so the Reverse below puts the highest
            // score first. Array.Sort is not stable, so rows with equal scores have no fixed
            // order.
            Array.Sort(returnItems);



            Array.Reverse(returnItems);



            return returnItems;



        }







        public void ClearDeathRecord()



        {



            this.DeathsByLabel.Clear();



        }







        /// <summary>
        /// An object that carries several labels adds one death to each of them.
        /// </summary>
        public void RecordDeath(CelestialObject deadObj)



        {



            // If GetLabels yields the same label twice, that label is counted twice for this
            // death.
            foreach (int label in deadObj.GetLabels())



            {



                if (this.DeathsByLabel.ContainsKey(label))



                {



                    // increment



                    this.DeathsByLabel[label]++;



                }



                else



                {



                    // add new



                    this.DeathsByLabel.Add(label, 1);



                }



            }



        }







        /// <summary>
        /// A label that was never recorded gives 0 rather than a missing-key error.
        /// </summary>
        public int GetDeathCountForLabel(int labelId)



        {



            if (this.DeathsByLabel.ContainsKey(labelId))



            {



                return this.DeathsByLabel[labelId];



            }        



            return 0;



        }







        /// <summary>
        /// Works in three passes: collect the distinct shot ids and player ids, merge all entries
        /// of each shot into one record, then score each player from the merged records and the
        /// game list.
        /// </summary>
        private void CalculateScoreBoard()



        {



            this.scoreRows.Clear();



            List<int> shotIds = new List<int>();



            List<int> playerIds = new List<int>();



            Dictionary<int, Player> idsToPlayers = new Dictionary<int, Player>();



            foreach (ShotStats stat in this.shotStats)



            {



                if (!shotIds.Contains(stat.shotId))



                {



                    shotIds.Add(stat.shotId);



                }



                // A negative playerId is skipped, so such shots are still merged but no score row
                // is built for them. The playerIds check also keeps idsToPlayers.Add from meeting
                // a duplicate key, and the Player stored is the one on that id's first entry.
                if (!playerIds.Contains(stat.playerId) && (stat.playerId > -1))



                {



                    playerIds.Add(stat.playerId);



                    idsToPlayers.Add(stat.playerId, stat.player);



                }



            }



            List<ShotStats> combinedStats = new List<ShotStats>();



            // Each pass rescans all shot entries, so the cost grows with the number of distinct
            // shots times the number of entries.
            foreach (int shotId in shotIds)



            {



                // Constructing a ShotStats advances the shared id counter, but the merged record's
                // shotId is overwritten inside the loop. That always happens, because each id in
                // shotIds came from at least one entry.
                ShotStats combined = new ShotStats();



                foreach (ShotStats stat in this.shotStats)



                {



                    if (stat.shotId == shotId)



                    {



                        combined.asteroidKills += stat.asteroidKills;



                        // Counts and damage are summed across entries. End distance, skims,
                        // teleports and time of flight instead keep the largest value seen.
                        if (combined.endDistance < stat.endDistance)



                        {



                            combined.endDistance = stat.endDistance;



                        }



                        combined.enemyDamage += stat.enemyDamage;



                        combined.friendlyDamage += stat.friendlyDamage;



                        combined.numberOfFriendlyFireHits += stat.numberOfFriendlyFireHits;



                        combined.numberOfFriendlyFireKills += stat.numberOfFriendlyFireKills;



                        combined.numberOfHits += stat.numberOfHits;



                        combined.numberOfKills += stat.numberOfKills;



                        combined.numberOfSelfHits += stat.numberOfSelfHits;



                        combined.numberOfSelfKills += stat.numberOfSelfKills;



                        combined.pickupsCollected += stat.pickupsCollected;



                        combined.planetDamage += stat.planetDamage;



                        combined.planetKills += stat.planetKills;



                        // Player and playerId take the values of the last matching entry.
                        combined.player = stat.player;



                        combined.playerId = stat.playerId;



                        combined.selfDamage += stat.selfDamage;



                        combined.shotId = shotId;



                        if (combined.skims < stat.skims)



                        {



                            combined.skims = stat.skims;



                        }



                        if (combined.teleports < stat.teleports)



                        {



                            combined.teleports = stat.teleports;



                        }



                        if (combined.timeOfFlight < stat.timeOfFlight)



                        {



                            combined.timeOfFlight = stat.timeOfFlight;



                        }



                    }



                }



                combinedStats.Add(combined);



            }



            // Each score row comes from the merged shots, so a shot split over several entries
            // counts as one shot fired.
            foreach (int playerId in playerIds)



            {



                ScoreRow row = new ScoreRow();
                
                

                row.PlayerId = playerId;



                row.player = idsToPlayers[playerId];



                int accurateShots = 0;



                int shotsFired = 0;



                foreach (ShotStats shot in combinedStats)



                {



                    if (shot.playerId == playerId)



                    {



                        shotsFired++;



                        // A shot counts as accurate if it hit anything at least once, however many
                        // things it hit.
                        if (shot.numberOfHits > 0)



                        {



                            accurateShots++;



                        }



                        row.Kills += shot.numberOfKills;



                        // A shot that killed its own player or a friendly adds one own goal,
                        // however many such kills it made.
                        if ((shot.numberOfSelfKills + shot.numberOfFriendlyFireKills) > 0)



                        {



                            row.OwnGoals++;



                        }



                        



                    }



                }



                // Hits holds the number of shots that hit something, not the total number of hits.
                row.Hits += accurateShots;



                row.ShotsFired = shotsFired;



                if (shotsFired > 0)



                {



                    // For example, 4 merged shots of which 3 hit give an accuracy of 0.75. A
                    // player with no shots keeps the default of 0.
                    row.accuracy = (double)accurateShots / (double)shotsFired;



                }



                foreach (GameStats gs in this.gameStats)



                {



                    // A game whose Survivors dictionary is null would throw here, so every
                    // GameStats passed to UpdateForGame needs Survivors set.
                    if (gs.Survivors.ContainsKey(playerId))



                    {



                        row.Survivors += gs.Survivors[playerId];



                    }



                    if (gs.WinnerId == playerId)



                    {



                        row.GamesWon++;



                    }



                }



                // For example, 1 win, 3 kills, 1 own goal, accuracy 0.5 and 2 survivors give 200 +
                // 300 - 100 + 50 + 200 = 650. Accuracy can add at most 100.
                row.score = 200 * row.GamesWon + 100 * row.Kills - 100 * row.OwnGoals + 100 * row.accuracy + 100 * row.Survivors;



                this.scoreRows.Add(row);
            }


        }







        /// <summary>
        /// Sums the per-label hit counts over the raw entries, matching on shot.player.Id rather
        /// than on the playerId field. Entries with a null player are skipped.
        /// </summary>
        public int GetNumberOfHits(int label, int playerId)



        {



            int retVal = 0;



            foreach (ShotStats shot in this.shotStats)



            {



                if ((shot.player != null) && (shot.player.Id == playerId) && (shot.labelHits.ContainsKey(label)))



                {



                    retVal += shot.labelHits[label];



                }



            }



            return retVal;



        }







        public int GetNumberOfKills(int label, int playerId)



        {



            int retVal = 0;



            foreach (ShotStats shot in this.shotStats)



            {



                if ((shot.player != null) && (shot.player.Id == playerId) && (shot.labelKills.ContainsKey(label)))



                {



                    retVal += shot.labelKills[label];



                }



            }



            return retVal;



        }







        /// <summary>
        /// Averages the best accuracy each matching shot entry recorded for the label. For example,
        /// entries holding 0.4 and 0.8 give 0.6.
        /// </summary>
        public double GetAverageAccuracy(int label, int playerId)



        {



            int count = 0;



            double accSum = 0;



            foreach (ShotStats shot in this.shotStats)



            {



                if ((shot.player != null) && (shot.player.Id == playerId) && (shot.labelAccuracy.ContainsKey(label)))



                {



                    count++;



                    accSum += shot.labelAccuracy[label];



                }



            }



            // When no entry matches, count is 0 and the double division gives NaN rather than
            // throwing.
            return accSum / count;



        }







        public override string ToString()



        {



            StringBuilder sb = new StringBuilder();



            foreach (ShotStats ss in this.shotStats)



            {



                sb.AppendLine("ShotStats: " + ss.ToString());



            }



            foreach (GameStats gs in this.gameStats)



            {



                sb.AppendLine("GameStats: " + gs.ToString());



            }



            // Score rows appear only after GetScoreBoard has run at least once.
            foreach (ScoreRow sr in this.scoreRows)



            {



                sb.AppendLine("ScoreRows: " + sr.ToString());



            }



            return sb.ToString();



        }







        /// <summary>
        /// Holds the outcome of one game. Survivors maps a player id to a number that the scoreboard
        /// adds to ScoreRow.Survivors.
        /// </summary>
        public struct GameStats



        {



            public enum GameResult



            {



                Win,



                Draw,



                Loss,



                Undecided



            }







            /// <summary>



            /// game result, gameid,winner id



            /// </summary>



            public int GameId;



            public GameResult Result;



            public int WinnerId;



            /// <summary>
            /// Survivors is null in a default struct, so the creator must assign a dictionary
            /// before the struct is stored or printed.
            /// </summary>
            public Dictionary<int, int> Survivors;







            public override string ToString()



            {



                // Survivors must be set before this is called, because the default null dictionary
                // would throw here.
                return String.Format("GameResult={0} GameId={1} WinnerId={2} SurvivorsCount={3}", this.Result.ToString(), this.GameId.ToString(), this.WinnerId, this.Survivors.Count.ToString());



            }



        }







        /// <summary>
        /// Holds the counters for one shot, or for one part of a shot that shares its shotId with
        /// other entries. Label dictionaries record hits, kills and best accuracy per target label.
        /// </summary>
        public class ShotStats



        {



            /// <summary>
            /// Shared by every instance. It is incremented before each assignment, so the first
            /// shot gets id 1.
            /// </summary>
            private static int shotIdCounter = 0;







            public int playerId;



            public Player player;



            public int numberOfHits;



            public int numberOfFriendlyFireHits;



            public int numberOfSelfHits;



            public int numberOfKills;



            public int numberOfFriendlyFireKills;



            public int numberOfSelfKills;



            public double enemyDamage;



            public double friendlyDamage;



            public double selfDamage;



            public double timeOfFlight;



            public int skims;



            public int teleports;



            public double endDistance;



            public double planetDamage;



            public int asteroidKills;



            public int planetKills;



            public int pickupsCollected;



            public int shotId;



            public Dictionary<int, int> labelKills = new Dictionary<int, int>();



            public Dictionary<int, int> labelHits = new Dictionary<int, int>();



            public Dictionary<int, double> labelAccuracy = new Dictionary<int, double>();



            private double lastAccuracy;



            private int lastLabel;







            /// <summary>
            /// Each new instance gets the next id. Code that needs several entries for one shot
            /// must copy the shotId across itself.
            /// </summary>
            public ShotStats()



            {



                ShotStats.shotIdCounter++;



                this.shotId = ShotStats.shotIdCounter;



            }







            public void AddHit(int label)



            {



                if (this.labelHits.ContainsKey(label))



                {



                    // increment



                    this.labelHits[label]++;



                }



                else



                {



                    // add new



                    this.labelHits.Add(label, 1);



                }



            }







            public void AddKill(int label)



            {



                if (this.labelKills.ContainsKey(label))



                {



                    // increment



                    this.labelKills[label]++;



                }



                else



                {



                    // add new



                    this.labelKills.Add(label, 1);



                }



            }







            /// <summary>
            /// Keeps the highest accuracy seen per label. The last label and accuracy passed in are
            /// kept only for ToString.
            /// </summary>
            public void RecordAccuracy(int label, double accuracy)



            {



                this.lastLabel = label;



                this.lastAccuracy = accuracy;



                if (this.labelAccuracy.ContainsKey(label))



                {



                    if (this.labelAccuracy[label] < accuracy)



                    {



                        this.labelAccuracy[label] = accuracy;



                    }



                }



                else



                {



                    this.labelAccuracy.Add(label, accuracy);



                }



            }







            /// <summary>
            /// The first line is itself prefixed with "ShotStats: ", and Stats.ToString adds
            /// another prefix in front of it.
            /// </summary>
            public override string ToString()



            {



                StringBuilder sb = new StringBuilder();



                sb.AppendLine("ShotStats: " + String.Format("[ShotStats] shotId={0} timeOfFlight={1} numberOfHits={2} numberOfKills={3} enemyDamage={4} labelAccuracy.Count={5} labelHits.Count={6} labelKills.Count={7} last label={8} last acc={9}", this.shotId, this.timeOfFlight, this.numberOfHits, this.numberOfKills, this.enemyDamage, this.labelAccuracy.Keys.Count, this.labelHits.Count, this.labelKills.Count, this.lastLabel, this.lastAccuracy));



                sb.Append("ShotStat.LabelHits (id, hits):");



                foreach (int key in this.labelHits.Keys)



                {



                    sb.AppendFormat("({0},{1})", key, this.labelHits[key]);



                }



                sb.Append("ShotStat.LabelKills (id, kills):");



                foreach (int key in this.labelKills.Keys)



                {



                    sb.AppendFormat("({0},{1})", key, this.labelKills[key]);



                }



                return sb.ToString();



            }



        }







        /// <summary>
        /// One player's totals and score. Instances order by score, which GetScoreBoard uses for
        /// sorting.
        /// </summary>
        public class ScoreRow : IComparable



        {



            public int PlayerId;



            public int GamesWon;



            public int Kills;



            public int OwnGoals;



            public int Survivors;



            public int ShotsFired;



            public int Hits;







            public double accuracy;



            public double score;



            public Player player;







            public ScoreRow()



            {
            }







            /// <summary>
            /// Builds a fixed-spacing row: name, games won, kills, accuracy as a whole percent, and
            /// score. F0 rounds, so an accuracy of 0.756 shows as 76%. Throws if player is null.
            /// </summary>
            public string ScoreBoardString()



            {



                return this.player.DisplayName + 



                    "      " + 



                    this.GamesWon + 



                    "          " + this.Kills + 



                    "          " + String.Format("{0:F0}",100 * this.accuracy) + 



                    "%         " + String.Format("{0:F0}",this.score);



            }



            public int CompareTo(object obj)



            {



                if (obj is ScoreRow)



                {



                    // Uses double.CompareTo on score, so a lower score sorts first.
                    return this.score.CompareTo(((ScoreRow)obj).score);



                }



                else



                {



                    return this.CompareTo(obj);



                }



            }







            /// <summary>
            /// Throws if player is null, which cannot happen for rows built by CalculateScoreBoard
            /// unless the shot's player was null.
            /// </summary>
            public override string ToString()



            {



                return this.player.DisplayName + " gamesWon=" + this.GamesWon + " kills=" + this.Kills + " Accuracy=" + String.Format("{0:F0}",100 * this.accuracy) + "% score=" + String.Format("{0:F0}",this.score);



            }



        }








    }



}
