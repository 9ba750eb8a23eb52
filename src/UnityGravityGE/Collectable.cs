using System;
using System.Linq;
using CylaTro;

// Make sure that you use the class name to match the file name. thanks...

namespace UnityGravityGE
{
    /// <summary>
    /// Represents a collectable model for the purpose of visualisation.
    /// </summary>
    public class Collectable : CollectableModel
    {
        /// <summary>
        /// Set once the graphic is created, so each later Display call only updates it instead of
        /// creating another instance.
        /// </summary>
        private bool hasAddedGraphic = false;
        private UnityEngine.GameObject displayGraphic;
        private UnityEngine.GameObject displayDebug;
        /// <summary>
        /// Starts at -1, which no graphics level matches, so the first Display call always applies
        /// the current level.
        /// </summary>
        private int OldQuality = -1;
        /// <summary>
        /// Starts at 1.0, so a collectable whose diameter is 1.0 skips the first rescale; the size
        /// set at creation already matches it.
        /// </summary>
        private double OldDiameter = 1.0;
        private float GraphicsScaleFactor = 1.0f;
        private IChangeQuality ChangeQuality;

        /// <summary>
        /// Creates the model for a bullet as shown here..
        /// </summary>
        /// <param name="type">the type of bullet to create</param>
        /// <returns>a shell for a cannon</returns>
        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return (UnityGravityGE.Factory.CreateBullet(type));
        }
        public Collectable(double radius) : base (radius) { }

        /// <summary>
        /// Creates the model for a field as shown here...
        /// </summary>
        /// <param name="type">the type of field to create</param>
        /// <returns>a field</returns>
        public override FieldModel CreateField(FieldModel.FieldTypes type)
        {
            return (Factory.CreateField(type));
        }

        /// <summary>
        /// All four factory overrides forward to the static Factory, so any model can create
        /// siblings of the visual kind without knowing their classes.
        /// </summary>
        public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
        {
            return (Factory.CreateCollectable(type, radius));
        }

        /// <summary>
        /// Creates the model for a particle as shown here...
        /// </summary>
        /// <param name="type">the type of particle to create</param>
        /// <returns>a particle</returns>
        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return (Factory.CreateParticle(type));
        }

        /// <summary>
        /// Removes the collectable's graphic from the canvas given.
        /// </summary>
        /// <param name="gc">the canvas the collectable is displayed on</param>
        /// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
        public override void Clear(GameCanvasBase gc)
        {
            // The debug sphere created at graphics level 0 goes with the main graphic.
            UnityEngine.Object.Destroy(this.displayGraphic);
            if (this.displayDebug != null)
            {
                UnityEngine.Object.Destroy(this.displayDebug);
            }
        }

        /// <summary>
        /// Displays the collectable on the canvas given.
        /// </summary>
        /// <param name="gc">the canvas to display the collectable on</param>
        /// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
        public override void Display(GameCanvasBase gc)
        {
            if (!this.hasAddedGraphic)
            {
                // Weapon packs and unknown types share the same prefab; only targets pick a
                // prefab, indexed by SubType.
                if (CollectableType == CollectableTypes.WeaponPack)
                {
                    this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                        ((GameCanvasLink)gc).GameCanvasGUI.collectable1,
                        new UnityEngine.Vector3(1f, 5f, 1f),
                        UnityEngine.Quaternion.identity);
                }
                else if (CollectableType == CollectableTypes.Target)
                {
                    this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                        ((GameCanvasLink)gc).GameCanvasGUI.target[this.SubType],
                        new UnityEngine.Vector3(1f, 5f, 1f),
                        UnityEngine.Quaternion.identity);
                }
                else
                {
                    this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                        ((GameCanvasLink)gc).GameCanvasGUI.collectable1,
                        new UnityEngine.Vector3(1f, 5f, 1f),
                        UnityEngine.Quaternion.identity);
                }
                // The first scale ignores GraphicsScaleFactor; this only matters once the factor
                // is something other than 1.
                this.displayGraphic.transform.localScale = 
                    new UnityEngine.Vector3((float)this.Diameter, (float)this.Diameter, (float)this.Diameter);
                // May be null if the prefab has no CollectableQuality component; the quality
                // update below checks for that.
                this.ChangeQuality = this.displayGraphic.GetComponent<CollectableQuality>();
                this.hasAddedGraphic = true;
            }

            // handle change of texture level
            if (this.OldQuality != AppManager.GameOptions.GraphicsLevel)
            {
                // The debug sphere is only wanted at level 0, so leaving level 0 removes it.
                if (this.OldQuality == 0 && this.displayDebug != null)
                {
                    UnityEngine.Object.Destroy(this.displayDebug);
                }

                // Stored before acting, so the block runs once for each change of level rather
                // than every frame.
                this.OldQuality = AppManager.GameOptions.GraphicsLevel;
                if (AppManager.GameOptions.GraphicsLevel == 0)
                {
                    // Reuses an existing sphere, so repeated visits to level 0 never stack
                    // duplicates.
                    if (this.displayDebug == null)
                    {
                        this.displayDebug = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                             ((GameCanvasLink)gc).GameCanvasGUI.debugSphere1);
                    }
                    this.displayDebug.transform.localScale =
                       new UnityEngine.Vector3((float)this.Diameter, (float)this.Diameter, (float)this.Diameter);
                }
                if (this.ChangeQuality != null)
                {
                    this.ChangeQuality.SetQualityLevel(AppManager.GameOptions.GraphicsLevel);
                }
            }

            // handle change of scale
            if (this.OldDiameter != this.Diameter)
            {
                this.OldDiameter = this.Diameter;
                this.displayGraphic.transform.localScale =
                  new UnityEngine.Vector3(GraphicsScaleFactor * (float)this.Diameter, GraphicsScaleFactor * (float)this.Diameter,
                  GraphicsScaleFactor * (float)this.Diameter);
                if (this.displayDebug != null)
                {
                    this.displayDebug.transform.localScale =
                       new UnityEngine.Vector3((float)this.Diameter, (float)this.Diameter, (float)this.Diameter);
                }
            }
            // Position is pushed every call, because the model moves each simulation tick.
            this.displayGraphic.transform.position =
                   new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
            if (this.displayDebug != null)
            {
                this.displayDebug.transform.position =
                       new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
            }
        }
    }
}
