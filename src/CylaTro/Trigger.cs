/*
 * Holds one condition tested against the running game. TriggerType chooses which check TestTrigger
 * runs and which text GetPublicNotification returns. PrimaryValue and SecondaryValue are the
 * thresholds, and LabelId selects the objects counted. Counts come from the game's turn count, its
 * players and its dead and alive counts by label, so the same trigger can be tested again on each
 * turn. None, and any type without a case, tests false and gives an empty notification.
 */
using CylaTro;






using System;



















namespace CylaTro



{
    public class Trigger



    {
        public enum TriggerTypes
        {
            TeamsLeft,
            HumansLeft,
            TurnsElapsed,
            ObjectsDestroyed,
            OrFewerObjectsLeft,
            TurnsElapsedObjectsDestroyed,
            None
        }



        public TriggerTypes TriggerType;



        public int LabelId;



        /// <summary>
        /// These defaults of 1 are replaced by whichever constructor runs.
        /// </summary>
        public int PrimaryValue = 1;



        public int SecondaryValue = 1;



        public string TargetsDesc = "targets";



        public string ActionDesc = "destroyed";



        public Trigger(TriggerTypes typeToCreate, int primaryValueToUse, int labelToUse)



        {



            TriggerType = typeToCreate;



            PrimaryValue = primaryValueToUse;



            // With SecondaryValue 0, a TurnsElapsedObjectsDestroyed trigger needs no kills and
            // depends only on the turn count.
            SecondaryValue = 0;



            this.LabelId = labelToUse;



        }



        public Trigger(TriggerTypes typeToCreate, int primaryValueToUse, int secondaryValueToUse, int labelToUse)



        {



            TriggerType = typeToCreate;



            PrimaryValue = primaryValueToUse;



            SecondaryValue = secondaryValueToUse;



            this.LabelId = labelToUse;



        }



        /// <summary>
        /// Each type compares one count with a threshold. The "Left" types fire when the count is
        /// at or below it, and the elapsed and destroyed types fire when it is at or above it.
        /// </summary>
        public bool TestTrigger(StarSystemModel system, GameModel game)



        {



            switch (TriggerType)



            {



                case TriggerTypes.HumansLeft:



                    return HumansLeft(system, game);



                case TriggerTypes.TeamsLeft:



                    return TeamsLeft(system, game);



                case TriggerTypes.TurnsElapsed:



                    return TurnsElapsed(system, game);



                case TriggerTypes.OrFewerObjectsLeft:



                    return OrFewerObjectsLeft(system, game);



                case TriggerTypes.ObjectsDestroyed:



                    return ObjectsDestroyed(system, game);



                case TriggerTypes.TurnsElapsedObjectsDestroyed:



                    return TurnsElapsedObjectsDestroyed(system, game);



                default:



                    return false;



            }



        }







        public string GetPublicNotification(StarSystemModel system, GameModel game)



        {



            switch (TriggerType)



            {



                case TriggerTypes.HumansLeft:



                    return this.CountHumansLeft(system, game).ToString() + " human players remain";



                case TriggerTypes.TeamsLeft:



                    return this.CountTeamsLeft(system, game).ToString() + " teams left";



                case TriggerTypes.TurnsElapsed:



                    // For example, with PrimaryValue 10, turn 7 shows "4 turns left" and turn 10
                    // shows "Last Turn!". Turn 10 is also the first turn on which TurnsElapsed
                    // tests true.
                    if (this.PrimaryValue - game.TurnCount == 0)



                    {



                        return "Last Turn!";



                    }



                    else



                    {



                        return (PrimaryValue - game.TurnCount + 1).ToString() + " turns left";



                    }



                case TriggerTypes.ObjectsDestroyed:



                    // For example, 3 dead of 5 with the default texts gives "3/5 targets
                    // destroyed".
                    return game.GetNumberOfDeadByLabel(this.LabelId) + "/" + this.PrimaryValue + " " + this.TargetsDesc + " " + this.ActionDesc;



                case TriggerTypes.OrFewerObjectsLeft:



                    return game.GetNumberAliveByLabel(this.LabelId) + " " + this.TargetsDesc + " " + this.ActionDesc;



                case TriggerTypes.TurnsElapsedObjectsDestroyed:



                    string turnDisplay = String.Empty;



                    if (this.PrimaryValue - game.TurnCount == 0)



                    {



                        turnDisplay = "Last Turn!";



                    }



                    else



                    {



                        turnDisplay = (PrimaryValue - game.TurnCount + 1).ToString() + " turns left";



                    }



                    // The kill target shown is SecondaryValue, since PrimaryValue holds the turn
                    // limit for this type.
                    return game.GetNumberOfDeadByLabel(this.LabelId) + "/" + this.SecondaryValue + " " + this.TargetsDesc + " " + this.ActionDesc + ". " + turnDisplay;



                default:



                    return string.Empty;



            }



        }







        #region Private Methods







        private bool TurnsElapsedObjectsDestroyed(StarSystemModel system, GameModel game)



        {



            int dead = 0;



            dead = game.GetNumberOfDeadByLabel(this.LabelId);



            // True only when both the turn limit and the kill count have been reached. For
            // example, with PrimaryValue 5 and SecondaryValue 3, turn 6 with 2 dead gives false.
            return !((game.TurnCount < this.PrimaryValue) || (dead < this.SecondaryValue));



        }







        private bool ObjectsDestroyed(StarSystemModel system, GameModel game)



        {



            int dead = 0;



            dead = game.GetNumberOfDeadByLabel(this.LabelId);



            return dead >= this.PrimaryValue;



        }







        private bool OrFewerObjectsLeft(StarSystemModel system, GameModel game)



        {



            int alive = 0;



            alive = game.GetNumberAliveByLabel(this.LabelId);



            // For example, PrimaryValue 0 fires only once no object with the label is alive.
            return alive <= this.PrimaryValue;



        }







        private bool TurnsElapsed(StarSystemModel system, GameModel game)



        {



            return game.TurnCount >= this.PrimaryValue;



        }







        private bool HumansLeft(StarSystemModel system, GameModel game)



        {



            int humans = this.CountHumansLeft(system, game);



            // For example, PrimaryValue 0 fires once no living human player remains.
            return humans <= this.PrimaryValue;



        }







        private int CountHumansLeft(StarSystemModel system, GameModel game)



        {



            int retVal = 0;



            foreach (Player p in game.Players)



            {



                // A player counts only if it is both alive and human.
                if (p.IsAlive() && p.IsHuman)



                {



                    retVal++;



                }



            }



            return retVal;



        }







        private bool TeamsLeft(StarSystemModel system, GameModel game)



        {



            int teams = this.CountTeamsLeft(system, game);



            // For example, PrimaryValue 1 fires when one living player or none remains.
            return teams <= this.PrimaryValue;
        }



        /// <summary>
        /// Each player is one team, whose members are its ships, so this counts the players that
        /// still have a ship.
        /// </summary>
        private int CountTeamsLeft(StarSystemModel system, GameModel game)



        {



            int retVal = 0;



            foreach (Player p in game.Players)



            {



                if (p.IsAlive())



                {



                    retVal++;



                }



            }



            return retVal;



        }







        #endregion







    }



}
