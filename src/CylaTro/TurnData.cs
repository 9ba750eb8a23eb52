/*
 * Holds one player's turn settings: the aim heading, power, move distance and heading, up-angles
 * for 3D play, and the chosen action. Every setter except MoveSet and ChosenAction stores its
 * value and then runs Validate, which re-checks every field together. Validate zeroes the
 * up-angles in 2D, clamps them to ±90, wraps the headings, clamps the distance to 0..100 and
 * clamps power to a range picked by the chosen action. The radian properties only convert to and
 * from the stored degree fields. Helper lists group the actions, and those lists decide the
 * section lookup and the power bar mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    public class TurnData
    {
        /// <summary>
        /// Not every value here belongs to a group list below: Probe, Minigun, DoNothing and None
        /// are in none of them.
        /// </summary>
        public enum Actions { Probe, Cannon, Tripple_Cannon, Antimatter_Cannon, Gravity_Rifle, Antique_Revolver, Blunderbus, Minigun, Missile, Slow_Missile, Rocketpod, IPBM, Plasma_Grenade, Frag_Grenade, Fusion_Bomb, Hyperspace, Teleport, Shield, Heal_Team, DoNothing, None };

        private double angle;
        /// <summary>
        /// Starts at 40. This is inside every per-action range in Validate, so a fresh instance
        /// needs no clamping.
        /// </summary>
        private double power = 40.0f;
        /// <summary>
        /// Defaults to 2D, so Validate keeps both up-angles at zero until Is2D is set to false.
        /// </summary>
        private bool is2D = true;
        private double moveDistance;
        /// <summary>
        /// A plain flag with no range. Its setter skips Validate.
        /// </summary>
        private bool moveSet;

        private double moveAngle;
        private double aimUpAngle;
        private double moveUpAngle;
        /// <summary>
        /// Defaults to Probe, the first enum member. That action falls to the 0..100 power range in
        /// Validate.
        /// </summary>
        private TurnData.Actions chosenAction;


        /// <summary>
        /// Picks a random whole-degree heading. The int cast truncates, so 47.9 degrees becomes 47.
        /// The field is written directly, so Validate does not run here.
        /// </summary>
        public TurnData()
        {
            angle = (int)GeomHelper.ConvertRadiansToDegrees(GeomHelper.RandomAngle());
        }

        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
                // Validate re-checks all fields, not just this one. A negative heading is wrapped
                // up by whole turns. For example, -30 becomes FullCircleDeg - 30.
                Validate();
            }
        }

        /// <summary>
        /// Degree storage is the single source of truth, and the radian form is converted on every
        /// read and write. Writes go through Angle, so the heading is wrapped into 0..360.
        /// </summary>
        public double AngleRad
        {
            get
            {
                return GeomHelper.ConvertDegreesToRad(this.angle);
            }
            set
            {
                this.Angle = GeomHelper.ConvertRadiansToDegrees(value);
            }
        }

        public double MoveAngleRad
        {
            get
            {
                return GeomHelper.ConvertDegreesToRad(this.moveAngle);
            }
            set
            {
                this.MoveAngle = GeomHelper.ConvertRadiansToDegrees(value);
            }
        }

        public double Power
        {
            get
            {
                return power;
            }
            set
            {
                // The clamp range depends on chosenAction at the moment of this write. For
                // example, 95 with Blunderbus becomes 80.
                power = value;
                Validate();
            }
        }
        /// <summary>
        /// Maps the 0..100 power scale to 0..1. For example, 40 gives 0.4.
        /// </summary>
        public double PowerNormalised
        {
            get
            {
                return power * 0.01;
            }
        }

        public bool Is2D
        {
            get
            {
                return is2D;
            }
            set
            {
                // Setting true zeroes both up-angles at once through Validate. Setting false later
                // does not bring back the earlier values.
                is2D = value;
                Validate();
            }
        }

        public double MoveDistance
        {
            get
            {
                return moveDistance;
            }
            set
            {
                // Clamped to 0..100 by Validate. For example, -5 becomes 0 and 150 becomes 100.
                moveDistance = value;
                Validate();
            }
        }


        public bool MoveSet
        {
            get
            {
                return moveSet;
            }
            set
            {
                moveSet = value;
            }
        }



        /// <summary>
        /// Scales the 0..100 distance to a fraction, so 50 gives about 0.5.
        /// </summary>
        public double MoveDistanceFraction
        {
            get
            {
                return this.moveDistance * 0.01f;
            }
        }

        public double MoveAngle
        {
            get
            {
                return moveAngle;
            }
            set
            {
                // Wrapped into 0..FullCircleDeg like the aim heading. A value exactly equal to
                // FullCircleDeg is kept, because the loop only runs while the value is greater
                // than it.
                moveAngle = value;
                Validate();
            }
        }

        public double AimUpAngle
        {
            get
            {
                return aimUpAngle;
            }
            set
            {
                // In 3D this is clamped to -90..90, so 120 becomes 90. In 2D it is forced to 0
                // whatever is passed.
                aimUpAngle = value;
                Validate();
            }
        }

        public double AimUpAngleRad
        {
            get
            {
                return GeomHelper.ConvertDegreesToRad(this.AimUpAngle);
            }
            set
            {
                this.AimUpAngle = GeomHelper.ConvertRadiansToDegrees(value);
            }
        }

        public double MoveUpAngle
        {
            get
            {
                return moveUpAngle;
            }
            set
            {
                moveUpAngle = value;
                Validate();
            }
        }
        public double MoveUpAngleRad
        {
            get
            {
                return GeomHelper.ConvertDegreesToRad(this.MoveUpAngle);
            }
            set
            {
                this.MoveUpAngle = GeomHelper.ConvertRadiansToDegrees(value);
            }
        }
        /// <summary>
        /// Builds a copy by going through the validated setters rather than the fields. This makes
        /// the copy obey the same ranges as the source.
        /// </summary>
        public TurnData DeepCopy()
        {
            TurnData td = new TurnData();
            // Is2D must come first. A new instance starts in 2D, and copying the up-angles before
            // this would let Validate zero them.
            td.Is2D = this.Is2D;
            td.AimUpAngle = this.AimUpAngle;
            // Overwrites the random heading picked by the constructor.
            td.Angle = this.Angle;
            // The action is set before Power, so the copied power is clamped to the range of the
            // copied action.
            td.ChosenAction = this.ChosenAction;
            td.MoveAngle = this.MoveAngle;
            td.MoveDistance = this.MoveDistance;
            td.MoveUpAngle = this.MoveUpAngle;
            td.Power = this.Power;
            td.MoveSet = this.MoveSet;

            return td;
        }

        /// <summary>
        /// The setter does not call Validate. After a change of action, power is clamped to the new
        /// action's range only on the next validated write.
        /// </summary>
        public TurnData.Actions ChosenAction
        {
            get
            {
                return this.chosenAction;
            }
            set
            {
                this.chosenAction = value;
            }
        }

        /// <summary>
        /// Runs after every validated write. It repairs all fields, not just the one that changed,
        /// and it writes the backing fields so it does not call itself again.
        /// </summary>
        void Validate()
        {
            // The 2D reset runs before the ±90 clamps. In 2D both up-angles therefore end at
            // exactly 0.
            if (Is2D)
            {
                aimUpAngle = 0.0f;
                moveUpAngle = 0.0f;
            }

            if (AimUpAngle < -90.0f)
            {
                aimUpAngle = -90.0f;
            }
            if (AimUpAngle > 90.0f)
            {
                aimUpAngle = 90.0f;
            }
            if (MoveUpAngle < -90.0f)
            {
                moveUpAngle = -90.0f;
            }
            if (MoveUpAngle > 90.0f)
            {
                moveUpAngle = 90.0f;
            }


            // The loops step by whole turns, so values several turns out of range also end inside
            // 0..FullCircleDeg.
            while (MoveAngle < 0)
            {
                moveAngle += GeomHelper.FullCircleDeg;
            }
            while (MoveAngle > GeomHelper.FullCircleDeg)
            {
                moveAngle -= GeomHelper.FullCircleDeg;
            }

            while (this.Angle < 0)
            {
                angle += GeomHelper.FullCircleDeg;
            }
            while (this.Angle > GeomHelper.FullCircleDeg)
            {
                angle -= GeomHelper.FullCircleDeg;
            }

            if (moveDistance < 0)
            {
                this.moveDistance = 0;
            }
            if (moveDistance > 100)
            {
                this.moveDistance = 100;
            }

            // Only the actions listed here get narrower power ranges. All others, including Probe,
            // the grenades, the bombs, Gravity_Rifle and the defence actions, fall to 0..100. For
            // example, Minigun turns 10 into 30.
            switch (this.chosenAction)
            {
                case Actions.Cannon:
                    if (power < 20)
                    {
                        power = 20;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Tripple_Cannon:
                    if (power < 20)
                    {
                        power = 20;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Antimatter_Cannon:
                    if (power < 20)
                    {
                        power = 20;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Antique_Revolver:
                    if (power < 20)
                    {
                        power = 20;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Blunderbus:
                    if (power < 40)
                    {
                        power = 40;
                    }
                    if (power > 80)
                    {
                        power = 80;
                    }
                    break;
                case Actions.Minigun:
                    if (power < 30)
                    {
                        power = 30;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Missile:
                    if (power < 10)
                    {
                        power = 10;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Slow_Missile:
                    if (power < 10)
                    {
                        power = 10;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Actions.Rocketpod:
                    if (power < 10)
                    {
                        power = 10;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;

                case Actions.IPBM:
                    if (power < 10)
                    {
                        power = 10;
                    }
                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;

                default:
                    if (power < 0)
                    {
                        power = 0.0f;
                    }
                    if (power > 100.0f)
                    {
                        power = 100.0f;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the same 0..1 value as PowerNormalised. For example, power 40 gives 0.4.
        /// </summary>
        public double PowerForDisplay
        {
            get
            {
                return power / 100.0f;
            }
        }

        /// <summary>
        /// Antimatter_Cannon, Fusion_Bomb and IPBM give 0.25, Slow_Missile gives 0.05, and every
        /// other action gives 1.
        /// </summary>
        public double GetMassFactorOfShot()
        {
            if (chosenAction == Actions.Antimatter_Cannon)
            {
                return 0.25f;
            }
            if (chosenAction == Actions.Fusion_Bomb)
            {
                return 0.25f;
            }
            if (chosenAction == Actions.IPBM)
                return 0.25f;
            if (chosenAction == Actions.Slow_Missile)
                return 0.05;
            return 1.0f;
        }

        public enum ActionSections { Guns, Cannons, Rockets, Bombs, Defence };

        /// <summary>
        /// The lists are checked in a fixed order: Bombs, Defence, Guns, Rockets, Cannons. Probe,
        /// Minigun, DoNothing and None are in none of them, so they reach the exception.
        /// </summary>
        public TurnData.ActionSections GetSectionForAction(TurnData.Actions action)
        {
            if (Bombs().Contains(action))
                return ActionSections.Bombs;
            if (Defence().Contains(action))
                return ActionSections.Defence;
            if (Guns().Contains(action))
                return ActionSections.Guns;
            if (Rockets().Contains(action))
                return ActionSections.Rockets;
            if (Cannons().Contains(action))
                return ActionSections.Cannons;

            throw new Exception("No section for action.");
        }


        /// <summary>
        /// Each list method builds a new list on every call. A caller may change the returned list
        /// without affecting later calls.
        /// </summary>
        public List<Actions> Cannons()
        {
            List<Actions> cannons = new List<TurnData.Actions>();
            cannons.Add(Actions.Cannon);
            cannons.Add(Actions.Tripple_Cannon);
            cannons.Add(Actions.Antimatter_Cannon);
            return cannons;
        }

        public List<Actions> Bombs()
        {
            List<Actions> bombs = new List<TurnData.Actions>();
            bombs.Add(Actions.Plasma_Grenade);
            bombs.Add(Actions.Frag_Grenade);
            bombs.Add(Actions.Fusion_Bomb);
            return bombs;
        }

        public List<Actions> Guns()
        {
            List<Actions> guns = new List<TurnData.Actions>();
            guns.Add(Actions.Gravity_Rifle);
            guns.Add(Actions.Antique_Revolver);
            guns.Add(Actions.Blunderbus);
            return guns;
        }

        public List<Actions> Rockets()
        {
            List<Actions> rockets = new List<TurnData.Actions>();
            rockets.Add(Actions.Missile);
            rockets.Add(Actions.Rocketpod);
            rockets.Add(Actions.IPBM);
            rockets.Add(Actions.Slow_Missile);
            return rockets;
        }

        public List<Actions> Beams()
        {
            List<Actions> beams = new List<TurnData.Actions>();
            return beams;
        }

        public List<Actions> Special()
        {
            List<Actions> special = new List<TurnData.Actions>();
            return special;
        }

        public List<Actions> Defence()
        {
            List<Actions> defence = new List<TurnData.Actions>();
            defence.Add(Actions.Hyperspace);
            defence.Add(Actions.Teleport);
            defence.Add(Actions.Shield);
            defence.Add(Actions.Heal_Team);
            return defence;
        }

        /// <summary>
        /// Turns the action name into a label. Underscores become spaces on one line, or line
        /// breaks when singleLine is false, so Tripple_Cannon becomes "Tripple Cannon" or "Tripple"
        /// over "Cannon". The current player's ammo text for the action is then appended. This
        /// reads the game's current player, so that must already be set.
        /// </summary>
        public string ChosenActionDesc(bool singleLine)
        {
            if (singleLine)
            {
                return this.ChosenAction.ToString().Replace("_", " ") + " " + UnityGravityGE.Game.CurrentGame.CurrentPlayer.WeaponsAvailable.GetAmmoCountText(this.ChosenAction);
            }
            else
            {
                return this.ChosenAction.ToString().Replace("_", "\r\n") + " " + UnityGravityGE.Game.CurrentGame.CurrentPlayer.WeaponsAvailable.GetAmmoCountText(this.ChosenAction);
            }
        }

        public enum PowerBarModes { Power, Fuse_Time, Focus_Distance, Rocket_Fuel, Shot_Spread, None };

        /// <summary>
        /// The first match wins. Gravity_Rifle is tested before Guns, so it gets None instead of
        /// Shot_Spread.
        /// </summary>
        public TurnData.PowerBarModes GetPowerBarMode()
        {
            if (ChosenAction == Actions.Gravity_Rifle)
                return PowerBarModes.None;

            if (Bombs().Contains(ChosenAction))
                return PowerBarModes.Fuse_Time;
            if (Cannons().Contains(ChosenAction))
                return PowerBarModes.Power;
            if (Rockets().Contains(ChosenAction))
                return PowerBarModes.Rocket_Fuel;
            if (Beams().Contains(ChosenAction))
                return PowerBarModes.Focus_Distance;
            if (Guns().Contains(ChosenAction))
                return PowerBarModes.Shot_Spread;
            if (Special().Contains(ChosenAction))
                return PowerBarModes.None;
            if (Defence().Contains(ChosenAction))
                return PowerBarModes.None;

            // Actions in no list, such as Probe, Minigun, DoNothing and None, get the plain Power
            // bar.
            return PowerBarModes.Power;
        }

        /// <summary>
        /// Only Shield, Heal_Team, Hyperspace and None hide the aim line. Teleport and DoNothing
        /// still show it.
        /// </summary>
        public bool DisplayAimLine()
        {
            if (ChosenAction == TurnData.Actions.Shield || ChosenAction == TurnData.Actions.Heal_Team || ChosenAction == TurnData.Actions.Hyperspace || ChosenAction == TurnData.Actions.None)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The dump leaves out MoveSet, MoveDistanceFraction and PowerNormalised. Each radian value
        /// is converted again when it is read here.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[TurnData: Angle={0}, AngleRad={1}, MoveAngleRad={2}, Power={3}, Is2D={4}, MoveDistance={5}, MoveAngle={6}, AimUpAngle={7}, AimUpAngleRad={8}, MoveUpAngle={9}, MoveUpAngleRad={10}, ChosenAction={11}, PowerForDisplay={12}]", Angle, AngleRad, MoveAngleRad, Power, Is2D, MoveDistance, MoveAngle, AimUpAngle, AimUpAngleRad, MoveUpAngle, MoveUpAngleRad, ChosenAction, PowerForDisplay);
        }
    }
}
