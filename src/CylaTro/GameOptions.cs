using System;
using System.Linq;
using UnityEngine;

namespace CylaTro
{
    /// <summary>
    /// Holds game settings as clamped integer levels; each Incr method raises a level by one and
    /// wraps from its maximum back to its minimum, then returns the new value, so one control can
    /// cycle through every level.
    /// </summary>
    public class GameOptions
    {
        public bool IsDemoMode = true;

        public GameOptions()
        {
        }

        private bool showGrid = true;
        public bool ShowGrid
        {
            get { return showGrid; }
            set { showGrid = value; }
        }

#region GraphicsLevel
        private int graphicsLevel = 3;
        public const int MAXGRAPHICS = 6;
        public const int MINGRAPHICS = 0;
        public int GraphicsLevel
        {
            get { return graphicsLevel; }
            // Out-of-range values are clamped rather than rejected; for example, 9 becomes 6 and
            // -2 becomes 0.
            set { graphicsLevel = Math.Min(Math.Max(value, MINGRAPHICS), MAXGRAPHICS); }
        }
        public int GraphicsLevelIncr()
        {
            if (GraphicsLevel == MAXGRAPHICS)
                GraphicsLevel = MINGRAPHICS;
            else
                GraphicsLevel++;
            return GraphicsLevel;
        }
#endregion GraphicsLevel

#region ControlSensitivityLevel
        private int controlSensitivityLevel = 5;
        public const int MAXSENS = 10;
        /// <summary>
        /// Multiplier that scales a cubed level into the 0–1 range; 10 cubed is 1000, so level 10
        /// maps to exactly 1.
        /// </summary>
        public const float ONEOVERMAXSENSFACTOR = 0.001f;
        public const int MINSENS = 1;
        public float ControlSensitivityLevelForUse
        {
            // The level is cubed so the low settings change slowly: level 5 gives 125 * 0.001 =
            // 0.125, level 10 gives 1.0 and level 1 gives 0.001.
            get { return controlSensitivityLevel * controlSensitivityLevel * controlSensitivityLevel * ONEOVERMAXSENSFACTOR; }
        }
        public int ControlSensitivityLevel
        {
            get { return controlSensitivityLevel; }
            set { controlSensitivityLevel = Math.Min(Math.Max(value, MINSENS), MAXSENS); }
        }
        public int ControlSensitivityIncr()
        {
            if (ControlSensitivityLevel == MAXSENS)
                ControlSensitivityLevel = MINSENS;
            else
                ControlSensitivityLevel++;
            return ControlSensitivityLevel;
        }
#endregion ControlSensitivityLevel

#region Sound
        private int sfxVolumeLevel = 7;
        public const int MAXVOL = 10;
        public const int MINVOL = 0;
        public int SfxVolumeLevel
        {
            get { return sfxVolumeLevel; }
            set { sfxVolumeLevel = Math.Min(Math.Max(value, MINVOL), MAXVOL); }
        }
        public float GetSfxVolAsFloat()
        {
            // Maps the 0–10 level to 0–1, so level 7 gives 0.7; the 1f makes this a float
            // division, which stops the result being truncated to 0.
            return SfxVolumeLevel / (1f * MAXVOL);
        }
        public int SfxVolumeLevelIncr()
        {
            if (SfxVolumeLevel == MAXVOL)
                SfxVolumeLevel = MINVOL;
            else
                SfxVolumeLevel++;
            return SfxVolumeLevel;
        }
#endregion Sound

#region PanInertia
        public const int MINPANINERTIA = 0;
        public const int MAXPANINERTIA = 6;
        private int panInertia;
        /// <summary>
        /// This field is kept in step with panInertia only through the PanInertia setter, so
        /// assigning panInertia directly would leave it stale.
        /// </summary>
        private float panInertiaFactor = 1f;
        public int PanInertia
        {
            get { return panInertia; }
            set
            {
                // The factor is the reciprocal of the clamped inertia, so 4 gives 0.25; at 0 it
                // stays 1 to avoid dividing by zero, which matches the fields' starting values.
                panInertia = Math.Min(Math.Max(value, MINPANINERTIA), MAXPANINERTIA);
                if (panInertia > 0)
                    panInertiaFactor = 1f / panInertia;
                else
                    panInertiaFactor = 1f;
            }
        }
        public float PanInertiaFactor
        {
            get { return panInertiaFactor; }
        }
#endregion PanInertia

#region MusicVolumeLevel
        /// <summary>
        /// With a range of 0 to 1 this level works as an on/off switch, and MusicVolumeLevelIncr
        /// toggles it.
        /// </summary>
        private int musicVolumeLevel = MAXMUSICVOL;
        public const int MAXMUSICVOL = 1;
        public const int MINMUSICVOL = 0;
        public int MusicVolumeLevel
        {
            get { return musicVolumeLevel; }
            set { musicVolumeLevel = Math.Min(Math.Max(value, MINMUSICVOL), MAXMUSICVOL); }
        }
        public int MusicVolumeLevelIncr()
        {
            if (MusicVolumeLevel == MAXMUSICVOL)
                MusicVolumeLevel = MINMUSICVOL;
            else
                MusicVolumeLevel++;
            return MusicVolumeLevel;
        }
#endregion MusicVolumeLevel


    }
}
