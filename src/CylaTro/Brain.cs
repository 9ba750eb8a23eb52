/*
 * Chooses a firing solution for each ship of a computer player. Think sets an error level from the
 * skill level and shrinks it on later calls. For each ship it then builds an error-perturbed copy
 * of the star system and either picks a random shot or runs a search on that copy, which simulates
 * many shots and keeps the best one. The copy is kept in currentSystemModel, which every helper
 * reads. ShotAttempts keeps each ship's latest simulated attempts for GetThoughts. The search
 * changes the shared Constants.Instance time step and iteration count, and Think restores them
 * after each ship.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    public class Brain
    {
        #region VarsPot

        //Keep track of shot attempts to show paths in the Debug mode		
        private Dictionary<int,List<ShotAttempt>> ShotAttempts = new Dictionary<int,List<ShotAttempt>>();
        /// <summary>
        /// Error-perturbed copy for the ship being planned, replaced for each ship in Think; the
        /// helpers below must only run after it is set.
        /// </summary>
        StarSystemModel currentSystemModel;
        /// <summary>
        /// Number of Think calls on this instance. The first call sets the starting error, and
        /// later calls shrink the error and raise the attempt counts.
        /// </summary>
        int thinkCount = 0;
        /// <summary>
        /// Error passed to GenerateCopy. Starts at 1 and is set once on the first call for the
        /// searching levels, then multiplied by the level's multiplier on each later call: SuperBot
        /// gives 0.8, then 0.52, then 0.338.
        /// </summary>
        double errorInCopy = 1;

        /// <summary>
        /// When true, SimulateShot also calls UpdatePath on every bullet at each step.
        /// </summary>
        bool aiDebug = true;
        
        /// <summary>
        /// Friendly damage counts double, so 10 enemy and 6 friendly damage scores 10 - 12 = -2,
        /// which is worse than a miss.
        /// </summary>
        private const double friendlyDamageFactor = 2.0;

        #endregion VarsPot

        #region PubAccess
        public static List<double> DebugTraceX = new List<double>();
        public static List<double> DebugTraceY = new List<double>();

        /// <summary>
        /// Skill levels not listed below throw ArgumentException before any ship is processed, so
        /// no firing solution changes.
        /// </summary>
        public void Think(Player player, StarSystemModel starSystemModel, GameModel game)
        {
            double multiplier = 0.5;
            switch (player.AiLevel)
            {
                case GameSettings.CpuSkillLevels.RandBot:
                    multiplier = 0.9;
                    break;

                case GameSettings.CpuSkillLevels.AimBot:
                    multiplier = 0.5;
                    break;

                case GameSettings.CpuSkillLevels.CleverBot:
                    multiplier = 0.85;
                    // Runs only on the first call, because thinkCount is already above zero on
                    // every later call.
                    if (thinkCount == 0)
                    {
                        errorInCopy = 0.95;
                    }
                    break;

                case GameSettings.CpuSkillLevels.SuperBot:
                    multiplier = 0.65;
                    if (thinkCount == 0)
                    {
                        errorInCopy = 0.8;
                    }
                    break;

                case GameSettings.CpuSkillLevels.MegaBot:
                    multiplier = 0.4;
                    if (thinkCount == 0)
                    {
                        errorInCopy = 0.7;
                    }
                    break;
                case GameSettings.CpuSkillLevels.UberBot:
                    multiplier = 0.3;
                    if (thinkCount == 0)
                    {
                        errorInCopy = 0.00002;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }

            // The decay is skipped on the first call, so the starting error is used once
            // unchanged.
            if (thinkCount > 0)
            {
                errorInCopy *= multiplier;
            }                       
            thinkCount++;
            
            foreach (ShipModel ship in player.Ships)
            {
                
                // A fresh copy is made for each ship, so the teleports and cleared lists from one
                // ship's search don't carry over to the next.
                currentSystemModel = starSystemModel.GenerateCopy(errorInCopy);
                // The ship's list is emptied rather than replaced, so GetThoughts only shows
                // attempts from the latest call.
                if (ShotAttempts.ContainsKey(ship.Id))
                {
                    ShotAttempts[ship.Id].Clear();
                }
                else
                {
                    ShotAttempts.Add(ship.Id, new List<ShotAttempt>());
                }

                // The finally block resets TimeStep to 0.02 and ItterationsToUse from the settings
                // even if the search throws, because CleverBot changes these shared values.
                try
                {
                    switch (player.AiLevel)
                    {
                        case GameSettings.CpuSkillLevels.RandBot:
                            RandBot(ship, player);
                            break;

                        case GameSettings.CpuSkillLevels.AimBot:
                            CleverBot(ship, 15, game, player);
                            break;

                        case GameSettings.CpuSkillLevels.CleverBot:
                            // thinkCount has already been incremented here, so the first call
                            // gives 1*3+15 = 18 attempts, the second 21, and so on up to the cap
                            // of 80. SuperBot starts at 26 and MegaBot at 70, and MegaBot reaches
                            // its cap of 150 on the fifth call.
                            CleverBot(ship, Math.Min(thinkCount * 3 + 15,80), game, player);
                            break;

                        case GameSettings.CpuSkillLevels.SuperBot:
                            CleverBot(ship, Math.Min(thinkCount * 6 + 20, 100), game, player);                               
                            break;

                        case GameSettings.CpuSkillLevels.MegaBot:
                            CleverBot(ship, Math.Min(thinkCount * 20 + 50, 150), game, player);                               
                            break;
                        case GameSettings.CpuSkillLevels.UberBot:
                            CleverBot(ship, 150, game, player);
                            break;
                        default:
                            throw new ArgumentException();
                    }
                }
                finally
                {
                    Constants.Instance.TimeStep = 0.02;
                    Constants.Instance.ItterationsToUse = game.GameSettings.GetItterationsToUse();
                }
            }            
        }
        #endregion

        #region Algorithm
        /// <summary>
        /// Searches for a shot on the copy. Attempt 0 aims straight at the target, and attempts 1
        /// to 9 jitter that direct aim. Later attempts adjust the best solution so far 60% of the
        /// time and otherwise try a random one. A miss that crosses the boundary produces a
        /// corrected aim, which the next attempt replays. Positive damage decides the winner; until
        /// some damage is found, the closest approach decides instead.
        /// </summary>
        private void CleverBot(ShipModel firingShip, int numberOfAttempts, GameModel game, Player player)
        {

            Constants.Instance.ItterationsToUse = game.GameSettings.GetItterationsToUse();

            int numOfItts = (int)(Constants.Instance.TimeStep / 1.2 * Constants.Instance.ItterationsToUse);

            Constants.Instance.TimeStep = 1.2;

            Constants.Instance.ItterationsToUse = numOfItts;

 
           Constants.Instance.ItterationsToUse = 60;
           Constants.Instance.TimeStep = 0.5;
 
            // Base step for every attempt. Each attempt divides it by the shot's mass factor.
            double origTimeStep = Constants.Instance.TimeStep;
            //Copy for the data to be resettet to
            ShipModel firingSimShip = null;
            // The ship's counterpart in the copy, matched by Id and owner. Every simulation moves
            // this ship, never the real one.
            firingSimShip = FindSimShip(firingShip, firingSimShip);

            // With no opposing ship in the copy, the method returns and leaves the real ship's
            // firing solution unchanged.
            ShipModel targetShip = GetRandomTargetShip(firingShip);

            if (targetShip == null)
            {
                return;
            }

            TurnData.Actions action;
            if (firingShip.HasShipWeapons)
            {
                action = firingShip.WeaponsAvailable.GetRandomWeapon();
            }
            else
            {
                action = player.WeaponsAvailable.GetRandomWeapon();
            }


            // Starts random, so a solution is still returned if no attempt records an approach
            // below bestDistance.
            TurnData bestFiringSolution = GetRandomFiringSolution(action);
            // Only the move fields of madeMoves are used: they are copied onto the chosen solution
            // at the end.
            TurnData madeMoves = GetRandomFiringSolution(action);
            
            double bestDistance = 1e10;
            Double bestDamageScore = 0;

            bool foundSomeDamage = false;

            // Together with j > 30, this retargets at j = 40, 60, 80 and so on, but only while no
            // attempt has done damage.
            int retargetTimer = 20;

            // The firing ship's starting position, restored after each attempt.
            double resetX = firingSimShip.X;
            double resetY = firingSimShip.Y;
            double resetZ = firingSimShip.Z;

            // When set, the next attempt replays oldSol. Both branches below clear it, so a
            // corrected aim is replayed for exactly one attempt.
            bool good = false;

            TurnData oldSol = GetRandomFiringSolution(action);
            int goodCount = 0;
            for (int j = 0; j < numberOfAttempts; j++)
            {               

                double changeChance = 0.6;
                if ((foundSomeDamage == false)
                    && (j % retargetTimer == 0 && j > 30))
                {

                    targetShip = GetRandomTargetShip(firingShip);
                    if (targetShip == null)
                    {
                        return;
                    }


                    if (firingShip.HasShipWeapons)
                    {
                        action = firingShip.WeaponsAvailable.GetRandomWeapon();
                    }
                    else
                    {
                        action = player.WeaponsAvailable.GetRandomWeapon();
                    }
                }


                // This random solution is used as it stands when no branch below applies, which is
                // about 40% of attempts from j = 10 on.
                TurnData firingSolution = GetRandomFiringSolution(action);
                firingSolution.Is2D = currentSystemModel.Is2D;

                if (good)
                {
                    if (goodCount < 3)
                    {
                        goodCount++;
                        good = false;
                    }
                    else
                    {
                        goodCount = 0;
                        good = false;
                    }

                    // Replays the aim that GetCleverAdjustment corrected after the previous
                    // attempt's miss.
                    firingSolution = oldSol.DeepCopy();
                }
                else if (j == 0)
                {
                    firingSolution = GetDirectShot(action, firingSimShip, targetShip);
                }
                else if (j < 10)
                {
                    firingSolution = GetDirectShot(action, firingSimShip, targetShip);
                    firingSolution = GetAdjustedFiringSolution(firingSolution, action);                    
                }
                else if (Randomizer.Chance(changeChance))
                {
                    // GetAdjustedFiringSolution builds a new TurnData, so the stored best solution
                    // itself is not altered.
                    firingSolution = GetAdjustedFiringSolution(bestFiringSolution, action);                    
                }
                
                double massFactor = firingSolution.GetMassFactorOfShot();
                // Example: a mass factor of 2 halves the base 0.5 step to 0.25.
                Constants.Instance.TimeStep = origTimeStep / massFactor;
                ShotAttempt localShot = SimulateShot(firingSimShip, targetShip, firingSolution);


                
                // A scoreless shot whose closest bullet left the boundary is used to correct the
                // aim for the next attempt.
                if (localShot.DamageScore == 0 && localShot.Bullet != null)
                {
                    if (localShot.Bullet.BeenOutsideBoundary == true)
                    {
                        oldSol = GetCleverAdjustment(firingSimShip, targetShip, localShot);
                        good = true;
                    }
                }

                // A grenade that has a contact timer counts as a hit, with distance 0. Its power
                // is set from the timer: a timer of 1.5 with a TurnLength of 3 gives a power of
                // 50.
                if ((localShot.firingSolution.ChosenAction == TurnData.Actions.Plasma_Grenade)
                    || (localShot.firingSolution.ChosenAction == TurnData.Actions.Frag_Grenade)
                    || (localShot.firingSolution.ChosenAction == TurnData.Actions.Fusion_Bomb))
                {
                    if (localShot.TimerForContact > 0.0)
                    {
                        localShot.LowestMinDistance = 0;
                        localShot.firingSolution.Power = 100.0 * (localShot.TimerForContact / Constants.Instance.TurnLength);
                    }
                }

                // Once any attempt scores above zero, bestDamageScore is positive and the distance
                // branch never runs again.
                if (localShot.DamageScore > 0)
                {
                    foundSomeDamage = true;
                    if (localShot.DamageScore > bestDamageScore)
                    {
                        bestDamageScore = localShot.DamageScore;
                        bestFiringSolution = localShot.firingSolution;
                    }
                }
                else if (bestDamageScore <= 0 && (localShot.LowestMinDistance < bestDistance))
                {
                    bestDistance = localShot.LowestMinDistance;
                    bestFiringSolution = localShot.firingSolution;
                }

                // Kept so that GetThoughts can show this attempt's bullet paths.
                ShotAttempts[firingShip.Id].Add(localShot);

                // Removes this attempt's bullets, fields and particles and returns the ship, so
                // each attempt starts from the same ship position and scores only its own damage.
                currentSystemModel.Bullets.Clear();
                // Clearing fields and particles too keeps an earlier attempt's fields out of the
                // next attempt's damage sum.
                currentSystemModel.Fields.Clear();
                currentSystemModel.Particles.Clear();
                firingSimShip.TeleportTo(resetX, resetY, resetZ);

            }
            
           
            // The movement comes from madeMoves rather than from the winning attempt, so it does
            // not depend on which shot won.
            bestFiringSolution.MoveAngle = madeMoves.MoveAngle;
            bestFiringSolution.MoveDistance = madeMoves.MoveDistance;
            

            firingShip.CurrentFiringSolution = bestFiringSolution;

       }

        /// <summary>
        /// Returns the simShip argument unchanged when no ship matches. The foreach casts each
        /// element to ShipSim.
        /// </summary>
        private ShipModel FindSimShip(ShipModel ship, ShipModel simShip)
        {
            foreach (ShipSim candidateShip in currentSystemModel.Ships)
            {
                if ((candidateShip.Id == ship.Id)
                    && candidateShip.OwningPlayer == ship.OwningPlayer)
                {
                    simShip = candidateShip;
                    break;
                }
            }

            return simShip;
        }

        /// <summary>
        /// Candidates are the ships in the copy with a different owner than the firing ship.
        /// Returns null when there are none.
        /// </summary>
        private ShipModel GetRandomTargetShip(ShipModel firingShip)
        {
            List<ShipModel> availTargets = new List<ShipModel>();

            foreach (ShipSim candidateShip in currentSystemModel.Ships)
            {
                if ((candidateShip.OwningPlayer != firingShip.OwningPlayer))
                {
                    availTargets.Add(candidateShip);
                }
            }

            if (availTargets.Count == 0)
            {
                return null;
            }

            return availTargets[Randomizer.LinearRangeOfInt(0, availTargets.Count - 1)];
        }

        /// <summary>
        /// Picks a random shot and replaces it with Hyperspace 10% of the time. It records no
        /// attempts.
        /// </summary>
        private void RandBot(ShipModel ship, Player player)
        {
            if (ship.HasShipWeapons)
            {
                ship.CurrentFiringSolution = GetRandomFiringSolution(ship.WeaponsAvailable.GetRandomWeapon());
            }
            else
            {
                ship.CurrentFiringSolution = GetRandomFiringSolution(player.WeaponsAvailable.GetRandomWeapon());
            }

            if (Randomizer.Chance(0.1))
            {
                ship.CurrentFiringSolution.ChosenAction = TurnData.Actions.Hyperspace;
            }
        }

        /// <summary>
        /// Shot that aims directly for target ship, with semi-random properties
        /// </summary>
        private TurnData GetDirectShot(TurnData.Actions action, ShipModel firingSimShip, ShipModel targetShipSim)
        {

            TurnData returnFiringSolution = new TurnData();
            returnFiringSolution.ChosenAction = action;
            returnFiringSolution.Is2D = currentSystemModel.Is2D;

            returnFiringSolution.AngleRad = firingSimShip.GetAngleTo(targetShipSim);

            returnFiringSolution.AimUpAngleRad = firingSimShip.GetAngleUpTo(targetShipSim);  

            if ((action == TurnData.Actions.Frag_Grenade)
                || (action == TurnData.Actions.Fusion_Bomb)
                || (action == TurnData.Actions.Plasma_Grenade))
            {
                returnFiringSolution.Power = Randomizer.LinearRangeDouble(5.0, 20);
            }
            else if ((action == TurnData.Actions.Minigun)
                || (action == TurnData.Actions.Antique_Revolver)
                || (action == TurnData.Actions.Blunderbus))
            {
                returnFiringSolution.Power = Randomizer.LinearRangeDouble(10.0, 40);
            }
            else
            {
                returnFiringSolution.Power = Randomizer.LinearRangeDouble(50.0, 100);
            }

            returnFiringSolution.MoveDistance = Randomizer.LinearRangeDouble(0, 100.0);
            returnFiringSolution.MoveAngleRad = GeomHelper.RandomAngle();
            returnFiringSolution.MoveUpAngleRad = GeomHelper.RandomAngle();

            return returnFiringSolution;
        }

        /// <summary>
        /// Every aim and move angle is random. Power is 20 to 100 and move distance 0 to 100.
        /// </summary>
        private TurnData GetRandomFiringSolution(TurnData.Actions action)
        {
            TurnData returnFiringSolution = new TurnData();
            returnFiringSolution.ChosenAction = action;
            returnFiringSolution.Is2D = currentSystemModel.Is2D;
            returnFiringSolution.Power = Randomizer.LinearRangeDouble(20.0, 100);
            returnFiringSolution.AngleRad = GeomHelper.RandomAngle();
            returnFiringSolution.AimUpAngleRad = GeomHelper.RandomAngle();
            returnFiringSolution.MoveDistance = Randomizer.LinearRangeDouble(0, 100.0);
            returnFiringSolution.MoveAngleRad = GeomHelper.RandomAngle();
            returnFiringSolution.MoveUpAngleRad = GeomHelper.RandomAngle();

            return returnFiringSolution;
        }

        /// <summary>
        /// Perturbs power and aim from the old solution but takes ChosenAction from the action
        /// argument, so a weapon picked on retargeting applies. Grenade types pass wider bounds to
        /// the power scaling. Aim-up is 0 in 2D. MoveUpAngleRad is left unset.
        /// </summary>
        private TurnData GetAdjustedFiringSolution(TurnData oldFiringSolution, TurnData.Actions action)
        {
            TurnData returnFiringSolution = new TurnData();

            returnFiringSolution.Is2D = currentSystemModel.Is2D;
            returnFiringSolution.ChosenAction = action;
            if ((action == TurnData.Actions.Plasma_Grenade)
                || (action == TurnData.Actions.Frag_Grenade)
                || (action == TurnData.Actions.Fusion_Bomb))
            {
                returnFiringSolution.Power = oldFiringSolution.Power * Randomizer.DoubleDist(0.4, 1.4, 0.3, 0.9, 1.1);
            }
            else
            {
                returnFiringSolution.Power = oldFiringSolution.Power * Randomizer.DoubleDist(0.8, 1.2, 0.4, 0.95, 1.05);
            }

            returnFiringSolution.AngleRad = oldFiringSolution.AngleRad + Randomizer.DoubleDist(-0.5, 0.5, 0.4, -0.08, 0.08);
            returnFiringSolution.AimUpAngleRad = currentSystemModel.Is2D ? 0 : oldFiringSolution.AimUpAngleRad + Randomizer.DoubleDist(-0.5, 0.5, 0.4, -0.08, 0.08);

            returnFiringSolution.MoveDistance = Randomizer.LinearRangeDouble(0, 100.0);
            returnFiringSolution.MoveAngleRad = GeomHelper.RandomAngle();
            
            return returnFiringSolution;
        }

        /// <summary>
        /// A value type; Bullet is the bullet that was judged closest to the target.
        /// </summary>
        private struct ShotAttempt
        {
            public TurnData firingSolution;
            public double DamageScore;
            public double LowestMinDistance;
            public double TimerForContact;
            public BulletSim Bullet;
        }


        /// <summary>
        /// Fires the weapon on the copy and steps the copy 59 times. It sums enemy damage minus
        /// weighted friendly damage over fields and the remaining bullets, and records the closest
        /// approach.
        /// </summary>
        private ShotAttempt SimulateShot(ShipModel firingSimShip, ShipModel targetShipSim,
                                                    TurnData fSol)
        {

            ShotAttempt shotAttempt;
            shotAttempt = new ShotAttempt();
            shotAttempt.firingSolution = fSol;

            firingSimShip.CurrentFiringSolution = fSol;

            BulletModel[] bullets = currentSystemModel.FireWeapon(firingSimShip, false, true);
           
            foreach (BulletSim b in bullets)
            {
                b.doPath = true;
                b.TargetBody = targetShipSim;
                b.LaunchingBody = firingSimShip;
            }

            bool firedFromInitContact = false;
            double closestInitDistance = 1e19;

            // The loop runs for i = 1 to 59, so 59 steps.
            for (int i = 1; i < 60; i++)
            {
                currentSystemModel.DoItteration(false); 
                foreach (BulletSim s in currentSystemModel.Bullets)
                {
                    s.UpdateRecords();
                    if (aiDebug == true)
                    {
                        s.UpdatePath();
                    }
                }

                currentSystemModel.UpdateBulletClosestApproach();
                currentSystemModel.SpawnChildren();

                if ((fSol.ChosenAction == TurnData.Actions.Plasma_Grenade)
                    || (fSol.ChosenAction == TurnData.Actions.Frag_Grenade)
                    || (fSol.ChosenAction == TurnData.Actions.Fusion_Bomb))
                {
                    // For grenades, records the squared distance from the first bullet to the
                    // target at the step when that bullet first stops being Alive.
                    if ((firedFromInitContact == false)
                        && (currentSystemModel.Bullets[0].CurrentState != BulletModel.State.Alive))
                    {
                        firedFromInitContact = true;
                        closestInitDistance = currentSystemModel.Bullets[0].GetDistanceSquaredTo(targetShipSim);
                    }                   
                }
            }

            double damage = 0.0;
            foreach (FieldModel f in currentSystemModel.Fields)
            {
                damage += f.ShotStats.enemyDamage;
                damage -= friendlyDamageFactor * f.ShotStats.friendlyDamage;
            }
         
            double smallestDist = 1e14;
            foreach (BulletSim b in currentSystemModel.Bullets)
            {
                damage += b.ShotStats.enemyDamage;
                damage -= friendlyDamageFactor * b.ShotStats.friendlyDamage;

                // For grenades every bullet compares the same closestInitDistance, and the
                // comparison is strict, so the first bullet in the list is the one kept.
                if ((fSol.ChosenAction == TurnData.Actions.Plasma_Grenade)
                    || (fSol.ChosenAction == TurnData.Actions.Frag_Grenade)
                    || (fSol.ChosenAction == TurnData.Actions.Fusion_Bomb))
                {
                    if ((firedFromInitContact)
                        && (smallestDist > closestInitDistance))
                    {
                        smallestDist = closestInitDistance;
                        shotAttempt.Bullet = b;
                    }
                }
                else
                {
                    // For other weapons, keeps the bullet with the smallest recorded squared
                    // closest distance to the target.
                    if (b.ClosestDistanceSquaredTo.ContainsKey(targetShipSim))
                    {
                        if (smallestDist > b.ClosestDistanceSquaredTo[targetShipSim])
                        {
                            smallestDist = b.ClosestDistanceSquaredTo[targetShipSim];
                            shotAttempt.Bullet = b;
                        }
                    }
                }
            }


            // A squared distance, or 1e14 when no bullet recorded an approach. The 1e14 value
            // never beats the starting bestDistance of 1e10.
            shotAttempt.LowestMinDistance = smallestDist;
            // Read from the first bullet, or 0 when none are left.
            shotAttempt.TimerForContact = currentSystemModel.Bullets.Count==0
                                    ? 0.0 
                                    : ((BulletSim)currentSystemModel.Bullets[0]).TimerForContact;
            shotAttempt.DamageScore = damage;

            return shotAttempt;
        }

        /// <summary>
        /// Rotates the missed shot's aim by the angle between where the bullet crossed the boundary
        /// and where the target lies, both sideways and upward. Example: target at 0.3 rad and
        /// crossing at 0.5 rad change the aim by -0.2 rad.
        /// </summary>
        private TurnData GetCleverAdjustment(ShipModel firingSimShip, ShipModel targetShipSim,
                                            ShotAttempt shotAttempt)
        {
          
            DummyCelestialObject refObject = new DummyCelestialObject(currentSystemModel.Is3D, 1.0,
                          shotAttempt.Bullet.xBoundaryCross, shotAttempt.Bullet.yBoundaryCross,
                          shotAttempt.Bullet.zBoundaryCross);

            double angleGuessed = firingSimShip.GetAngleTo(refObject);
            double angleTarget = firingSimShip.GetAngleTo(targetShipSim);
            double diffAngle = angleTarget - angleGuessed;

            var angleUpGuessed = firingSimShip.GetAngleUpTo(refObject);
            var angleUpTarget = firingSimShip.GetAngleUpTo(targetShipSim);
            var diffAngleUp = angleUpTarget - angleUpGuessed;

            TurnData fSol = shotAttempt.firingSolution.DeepCopy();
            fSol.AngleRad += diffAngle;
            fSol.AimUpAngleRad += diffAngleUp;

            return fSol;
        }

        /// <summary>
        /// Flattens the bullet paths from the ship's latest attempts and skips attempts without a
        /// bullet. Returns an empty list for an unknown ship id, and also for RandBot ships, whose
        /// lists are cleared but never filled.
        /// </summary>
        public List<List<CelestialObject.PathPoint>> GetThoughts(int shipId)
        {
            
            if (ShotAttempts.ContainsKey(shipId))
            {
                var returnList = new List<List<CelestialObject.PathPoint>>();
                foreach (ShotAttempt sa in ShotAttempts[shipId])
                {
                    if (sa.Bullet != null)
                    {
                            foreach (var v in sa.Bullet.GetPaths())
                            {
                                returnList.Add(v);
                            }
                    }
                }
                return returnList;
            }
            else
            {
                return new List<List<CelestialObject.PathPoint>>();
            }
        }
        #endregion
    }
}
