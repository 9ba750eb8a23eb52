/*
 * Gives a simulated particle its Unity graphic. The first Display call runs AddGraphic once to
 * instantiate a prefab chosen by ParticleType, graphics level and sub type. Every Display call
 * then scales that object to scaleFactor times Diameter, moves it to X, Y, Z and cuts particle
 * emission near the end of a limited life. Age shrinks power-up shards through scaleFactor, and
 * Clear destroys the graphic. Some types at low graphics levels call Die, and others simply get no
 * graphic, which the null checks in Display and Clear allow for.
 */
using System;
using System.Linq;
using CylaTro;

// Make sure that you use the class name to match the file name. thanks...

namespace UnityGravityGE {
	/// <summary>
	/// Represents a particle model for the purpose of visualisation.
	/// </summary>
	public class Particle : ParticleModel {
		/// <summary>
		/// Stays null when AddGraphic makes nothing for this type and graphics level, so every use
		/// checks for null first.
		/// </summary>
		private UnityEngine.GameObject displayGraphic;
		/// <summary>
		/// Set only for Debris, Blast and FireBurst, and read by Display to stop emission.
		/// </summary>
		private UnityEngine.ParticleSystem ps;
		/// <summary>
		/// Set after the first AddGraphic call even when no graphic was made, so a skipped particle
		/// is not retried every frame.
		/// </summary>
		private bool hasAddedGraphic = false;
		public double OrigionalRadius;
		/// <summary>
		/// Multiplies Diameter for the graphic's scale. AddGraphic sets it per type, and Age lowers
		/// it for shards.
		/// </summary>
		private float scaleFactor = 1f;

		/// <summary>
		/// Creates the model for a bullet as shown here..
		/// </summary>
		/// <param name="type">the type of bullet to create</param>
		/// <returns>a shell for a cannon</returns>
		public override BulletModel CreateBullet(BulletModel.BulletTypes type) {
			// These Create methods all forward to the static Factory, so each model kind yields
			// the same Unity-side classes.
			return (Factory.CreateBullet(type));
		}

		/// <summary>
		/// Creates the model for a field as shown here...
		/// </summary>
		/// <param name="type">the type of field to create</param>
		/// <returns>a field</returns>
		public override FieldModel CreateField(FieldModel.FieldTypes type) {
			return (Factory.CreateField(type));
		}

		public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type) {
			return (Factory.CreateCollectable(type, radius));
		}

		public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type) {
			return (Factory.CreateParticle(type));
		}

		/// <summary>
		/// Displays the particle on the canvas given.
		/// </summary>
		/// <param name="gc">the canvas to display the particle on</param>
		/// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
		public override void Display(GameCanvasBase gc) {
			// The graphic is built here rather than at construction because the canvas holding the
			// prefabs only arrives with Display.
			if (!this.hasAddedGraphic) {
				this.AddGraphic(gc);
				this.hasAddedGraphic = true;
			}
			if (this.displayGraphic != null) {
				// For example, debris with Diameter 4 and scaleFactor 2 is scaled to 8 on each
				// axis.
				this.displayGraphic.transform.localScale = 
					new UnityEngine.Vector3((float)(this.scaleFactor * this.Diameter),
					(float)(this.scaleFactor * this.Diameter), (float)(this.scaleFactor * this.Diameter));
			}
			if (this.displayGraphic != null) {
				// Sparkle, gun flash and shard graphics are instantiated at the origin and reach
				// their place only through this line.
				this.displayGraphic.transform.position =
					   new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
			}
            // Zero emission stops new particles in the last 10 units of a limited lifetime, while
            // particles already emitted run out on their own.
            if (this.ps != null && this.LimitedLifespan && this.LifetimeLeft < 10) {
                this.ps.emissionRate = 0f;
            }
		}
		/// <summary>
		/// Removes the particle's graphic from the canvas given.
		/// </summary>
		/// <param name="gc">the canvas the particle is displayed on</param>
		/// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
		public override void Clear(GameCanvasBase gc) {
            // Types that got no graphic skip Destroy.
            if (this.displayGraphic != null) {
                UnityEngine.Object.Destroy(this.displayGraphic);
            }
		}

        public override void Age(double time) {
            // make sure the particle doesn't expand too much
            base.Age(time);
            // Base.Age runs first so LifetimeLeft already holds the new value. A shard's factor
            // falls linearly from 1.5 at 20 left to 0.75 at 10 and 0 at 0. This matches the 1.5
            // set in AddGraphic, so the size does not jump.
            if (this.ParticleType == ParticleTypes.PowupShard
                && this.LifetimeLeft < 20) {
                this.scaleFactor = 1.5f * (float)this.LifetimeLeft / 20.0f;
            }
        }

        public void AddGraphic(GameCanvasBase gc) {
			// Debris is drawn only above graphics level 2, and at levels 0 to 2 it is removed
			// through Die.
			if (this.ParticleType == ParticleTypes.Debris) {
				if (AppManager.GameOptions.GraphicsLevel > 2) {
					this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.fireball,
						new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
						UnityEngine.Quaternion.identity);
					this.scaleFactor = 2f;
					// Takes the first ParticleSystem found on the prefab or its children, and this
					// throws if the prefab has none.
					this.ps = this.displayGraphic.GetComponentsInChildren<UnityEngine.ParticleSystem>()[0];
				}
				else {
					this.Die();
				}
			}
			else if (this.ParticleType == ParticleTypes.GunFlash) {
				if (AppManager.GameOptions.GraphicsLevel > 2) {
					// Sub type 1 gets the machine-gun flash and any other sub type gets the basic
					// flash.
					if (this.ParticleSubType == 1) {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.muzzleFlashMG,
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					else {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.muzzleFlashBasic,
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					this.displayGraphic.transform.eulerAngles = new UnityEngine.Vector3(90, 0, 0);
					// After the reset to 90 degrees about X, the flash yaws by PlanarAngleDeg plus
					// 90 and then pitches by minus AngleOfAttackDeg minus 80 about its local axes.
					// For example, both angles at 0 give a yaw of 90 and a pitch of -80.
					this.displayGraphic.transform.Rotate(UnityEngine.Vector3.up, (float)this.PlanarAngleDeg + 90f);
					this.displayGraphic.transform.Rotate(UnityEngine.Vector3.right, -(float)this.AngleOfAttackDeg - 80f);
					// For example, Radius 0.5 gives a start size of 1.2.
					this.displayGraphic.GetComponentInChildren<UnityEngine.ParticleSystem>().startSize = (float)this.Radius * 2.4f;
				}
				else {
					this.Die();
				}
			}
			else if (this.ParticleType == ParticleTypes.Blast) {
				// Levels 0 to 2 use fireburst1, 3 and 4 use fireburst2, and 5 and above use
				// fireburst3; for example, level 4 picks fireburst2.
				if (AppManager.GameOptions.GraphicsLevel < 3) {
					this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.fireburst1,
						new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
						UnityEngine.Quaternion.identity);
				}
				else if (AppManager.GameOptions.GraphicsLevel > 4) {
					this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.fireburst3,
						new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
						UnityEngine.Quaternion.identity);
				}
				else {
					this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.fireburst2,
						new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
						UnityEngine.Quaternion.identity);
				}
				this.ps = this.displayGraphic.GetComponentsInChildren<UnityEngine.ParticleSystem>()[0];
				// Blast sizes by Diameter while FireBurst below sizes by Radius, so the same
				// radius gives a FireBurst half the start size.
				this.ps.startSize = (float)this.Diameter;
			}
            else if (this.ParticleType == ParticleTypes.FireBurst) {
                if (AppManager.GameOptions.GraphicsLevel < 3) {
                    this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                        ((GameCanvasLink)gc).GameCanvasGUI.fireburst1,
                        new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
                        UnityEngine.Quaternion.identity);
                }
                else if (AppManager.GameOptions.GraphicsLevel > 4) {
                    this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                        ((GameCanvasLink)gc).GameCanvasGUI.fireburst3,
                        new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
                        UnityEngine.Quaternion.identity);
                }
                else {
                    this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                        ((GameCanvasLink)gc).GameCanvasGUI.fireburst2,
                        new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
                        UnityEngine.Quaternion.identity);
                }
                this.ps = this.displayGraphic.GetComponentsInChildren<UnityEngine.ParticleSystem>()[0];
                this.ps.startSize = (float)this.Radius;
            }
            else if (this.ParticleType == ParticleTypes.Smoke) {
				// Smoke is drawn at every graphics level with the default scale factor of 1.
				this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
					((GameCanvasLink)gc).GameCanvasGUI.smoke1,
					new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
					UnityEngine.Quaternion.identity);
			}
			else if (this.ParticleType == ParticleTypes.Exhaust) {
				// Below level 4 exhaust gets no graphic but is not killed, so it lives out its
				// life invisibly.
				if (AppManager.GameOptions.GraphicsLevel > 3) {
					this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
					((GameCanvasLink)gc).GameCanvasGUI.smoke1,
					new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z),
					UnityEngine.Quaternion.identity);
					this.scaleFactor = 5f;
				}
			}
			else if (this.ParticleType == ParticleTypes.Sparkle) {
				if (AppManager.GameOptions.GraphicsLevel > 2) {
					if (this.ParticleSubType == 0) {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.sparkleExplode[0],
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					else if (this.ParticleSubType == 1) {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.sparkleExplode[1],
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					else if (this.ParticleSubType == 2) {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.sparkleExplode[2],
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					else if (this.ParticleSubType == 3) {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.sparkleExplode[3],
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					else {
						this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.sparkleExplode[0],
						new UnityEngine.Vector3(0f, 0f, 0f),
						UnityEngine.Quaternion.identity);
					}
					// All four sparkle prefabs are scaled to half of Diameter.
					this.scaleFactor = 0.5f;
				}
			}
			else if (this.ParticleType == ParticleTypes.PowupShard) {
				// Power-up shards are drawn at every graphics level.
				this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
					((GameCanvasLink)gc).GameCanvasGUI.powupShard,
					new UnityEngine.Vector3(0f, 0f, 0f),
					UnityEngine.Quaternion.identity);
				this.scaleFactor = 1.5f;
				if (this.ParticleSubType < ((GameCanvasLink)gc).GameCanvasGUI.weaponTexture.Length) {
					this.displayGraphic.GetComponent<ParticleRef>().ParticleMesh.renderer
						.material.SetTexture("_MainTex",
						((GameCanvasLink)gc).GameCanvasGUI.weaponTexture[this.ParticleSubType]);
				}
				// Uses the same colours as GameCanvas.GetColourForPlayer, and this needs
				// OwningPlayer to be set for shards.
				if (this.OwningPlayer.Id == 0) {
						this.displayGraphic.GetComponent<ParticleRef>().ParticleMesh.renderer
						.material.SetColor("_Color", UnityEngine.Color.red);
				}
				else if (this.OwningPlayer.Id == 1) {
					this.displayGraphic.GetComponent<ParticleRef>().ParticleMesh.renderer
						.material.SetColor("_Color", UnityEngine.Color.blue);
				}
				else if (this.OwningPlayer.Id == 2) {
					this.displayGraphic.GetComponent<ParticleRef>().ParticleMesh.renderer
						.material.SetColor("_Color", UnityEngine.Color.green);
				}
				else if (this.OwningPlayer.Id == 3) {
					this.displayGraphic.GetComponent<ParticleRef>().ParticleMesh.renderer
						.material.SetColor("_Color", UnityEngine.Color.yellow);
				}
				else {
					this.displayGraphic.GetComponent<ParticleRef>().ParticleMesh.renderer
						.material.SetColor("_Color", UnityEngine.Color.white);
				}
			}
			else {
				// Any other type, such as Fireball, gets the generic glow prefab placed at the
				// origin until Display moves it.
				this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
					((GameCanvasLink)gc).GameCanvasGUI.glowParticle1,
					new UnityEngine.Vector3(0f, 0f, 0f),
					UnityEngine.Quaternion.identity);
			}
		}
	}
}
