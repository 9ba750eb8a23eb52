/*
 * Holds the data describing one level: display names, briefings with fallbacks, level
 * prerequisites and the names of the layout, goal, event, settings and weapon sets to load. Each
 * new Level draws a numeric Id from a static counter shared by all instances.
 */
using System.Collections.Generic;

namespace CylaTro
{
    public class Level
    {
        public static int IdCounter = 1;
        public int Id;
        string name = string.Empty;
        public string Name
        {
            get
            {
                // A blank name is replaced once with one built from Id, e.g. Id 5 gives "Level.5",
                // and cached; setting it back to empty brings the generated name back on the next
                // read.
                if (name == string.Empty) name = "Level." + Id.ToString();
                return name;
            }
            set
            {
                name = value;
            }
        }
        public string SectorName = "None";
        public string Title = "Level";
        public string SubTitle = string.Empty;
        public string Description = "Destroy all enemy mammoths.";
        public string startGameBriefing = string.Empty;
        public string StartGameBriefing
        {
            get
            {
                // Briefings fall back in a chain: InGameBriefing uses StartGameBriefing when
                // empty, which in turn uses Description.
                if (startGameBriefing == string.Empty) return Description;
                return startGameBriefing;
            }
            set
            {
                startGameBriefing = value;
            }
        }
        public string inGameBriefing = string.Empty;
        public string InGameBriefing
        {
            get
            {
                if (inGameBriefing == string.Empty) return StartGameBriefing;
                return inGameBriefing;
            }
            set
            {
                inGameBriefing = value;
            }
        }
        public string WinMessage = "Congratulations you have won.";
        public string FailMessage = "You have failed. Better luck next time";
        public int Paw1 = 1, Paw2 = 200, Paw3 = 600;
        public List<string> prerequisiteLevels = new List<string>();
        public string LayoutName = "random";
        public string SingleGoal = "default";
        public string SingleEventSet = "default";
        public string SettingsName = "basic1";
        public string WeaponsName = string.Empty;
        public Level()
        {
            // The counter is incremented before it is read, so with the start value of 1 the first
            // Level gets Id 2.
            Level.IdCounter++;
            this.Id = Level.IdCounter;
        }
    }
}
