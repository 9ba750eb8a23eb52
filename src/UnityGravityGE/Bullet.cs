using CylaTro;

// Make sure that you use the class name to match the file name. thanks...

namespace UnityGravityGE {
	/// <summary>
	/// Represents a bullet model for the purpose of visualisation: shells, gun bullets, grenades
	/// and rockets in the owning player's colour, with their sounds and a rocket's thrust flame.
	/// </summary>
	public class Bullet : BulletModel {
		private UnityEngine.GameObject displayGraphic;
		private UnityEngine.GameObject displayFlame;
		private UnityEngine.AudioSource soundSource;
		/// <summary>
		/// The clips for this bullet's blast, chosen by its size when the graphic is added.
		/// </summary>
		private UnityEngine.AudioClip[] explosionSfx;
		private bool hasAddedGraphic = false;
		/// <summary>
		/// Set by Explode and DoBounce during the simulation and sounded by the next Display, or by
		/// Clear for a rocket, which vanishes and is cleared in the same step.
		/// </summary>
		private bool playExplosionNow = false;
		private bool playBleepNow = false;

		/// <summary>
		/// Creates the model for a bullet as shown here..
		/// </summary>
		/// <param name="type">the type of bullet to create</param>
		/// <returns>a shell for a cannon</returns>
		public override BulletModel CreateBullet(BulletModel.BulletTypes type) {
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

		public override void Explode() {
			base.Explode();
			this.playExplosionNow = true;
		}

		/// <summary>
		/// Called when a grenade bounces off a body.
		/// </summary>
		protected override void DoBounce(CelestialObject otherBody) {
			base.DoBounce(otherBody);
			this.playBleepNow = true;
		}

		/// <summary>
		/// Displays the bullet on the canvas given.
		/// </summary>
		/// <param name="gc">the canvas to display the bullet on</param>
		/// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
		public override void Display(GameCanvasBase gc) {
			// The type, subtype and owner are set after the bullet is created, so the prefab is
			// chosen here on the first call.
			if (!this.hasAddedGraphic) {
				this.AddGraphic(gc);
				this.hasAddedGraphic = true;
			}
			this.PlaySounds(gc);

			// Shells, grenades and gun bullets sleep after they explode and stay in the list until
			// upkeep ends, so only a live bullet is shown.
			this.displayGraphic.SetActive(this.CurrentState == State.Alive);
			UnityEngine.Vector3 position = new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
			this.displayGraphic.transform.position = position;
			this.displayGraphic.transform.localScale =
				new UnityEngine.Vector3((float)this.Diameter, (float)this.Diameter, (float)this.Diameter);

			if (this.BulletType == BulletTypes.Rocket) {
				// A rocket points along its flight, and its flame trails behind it until the fuel
				// is burnt.
				UnityEngine.Vector3 velocity = new UnityEngine.Vector3((float)this.DeltaX, (float)this.DeltaY, (float)this.DeltaZ);
				this.displayGraphic.transform.LookAt(position + velocity, UnityEngine.Vector3.up);
				if (this.displayFlame != null) {
					if (this.IsRocket && this.CurrentState == State.Alive) {
						this.displayFlame.transform.position = position;
						this.displayFlame.transform.LookAt(position - velocity, UnityEngine.Vector3.up);
					}
					else {
						UnityEngine.Object.Destroy(this.displayFlame);
						this.displayFlame = null;
					}
				}
			}
		}

		/// <summary>
		/// Removes the bullet's graphics from the canvas given.
		/// </summary>
		/// <param name="gc">the canvas the bullet is displayed on</param>
		/// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
		public override void Clear(GameCanvasBase gc) {
			this.PlaySounds(gc);
			// A bullet cleared before its first Display has no graphic.
			if (this.displayGraphic != null) {
				UnityEngine.Object.Destroy(this.displayGraphic);
			}
			if (this.displayFlame != null) {
				UnityEngine.Object.Destroy(this.displayFlame);
			}
		}

		private void AddGraphic(GameCanvasBase gc) {
			GameCanvas canvas = ((GameCanvasLink)gc).GameCanvasGUI;
			UnityEngine.Vector3 position = new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
			// The parent is the ship that fired; its previous firing solution holds the action
			// that made this bullet.
			TurnData.Actions firedAction = ((ShipModel)this.Parent).PrevFiringSolution.ChosenAction;

			// Rockets, gun bullets and bombs have prefabs of their own, and shells glow. The numbers
			// follow the owner's Id as the ships do; any other Id gets the first.
			UnityEngine.Object prefab;
			if (this.BulletType == BulletTypes.Rocket) {
				prefab = ForOwner(canvas.rocket1, canvas.rocket2, canvas.rocket3, canvas.rocket4);
				this.displayFlame = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
					canvas.flameThrust, position, UnityEngine.Quaternion.identity);
			}
			else if (this.BulletType == BulletTypes.Bullet) {
				prefab = ForOwner(canvas.gunBullet1, canvas.gunBullet2, canvas.gunBullet3, canvas.gunBullet4);
			}
			else if (this.BulletType == BulletTypes.Grenade || this.BulletType == BulletTypes.GrenadeFragment) {
				prefab = ForOwner(canvas.bomb1, canvas.bomb2, canvas.bomb3, canvas.bomb4);
			}
			else {
				prefab = ForOwner(canvas.glowBullet1, canvas.glowBullet2, canvas.glowBullet3, canvas.glowBullet4);
			}
			this.displayGraphic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab, position, UnityEngine.Quaternion.identity);
			this.soundSource = this.displayGraphic.GetComponent<UnityEngine.AudioSource>();

			// The blast sound follows the size of the blast.
			if (firedAction == TurnData.Actions.Antimatter_Cannon || firedAction == TurnData.Actions.Fusion_Bomb) {
				this.explosionSfx = canvas.novaSfx;
			}
			else if (firedAction == TurnData.Actions.IPBM) {
				this.explosionSfx = canvas.explosionLargeSfx;
			}
			else if (this.BulletType == BulletTypes.Bullet || this.BulletType == BulletTypes.GrenadeFragment
				|| firedAction == TurnData.Actions.Rocketpod) {
				this.explosionSfx = canvas.explosionSmallSfx;
			}
			else {
				this.explosionSfx = canvas.explosionMedSfx;
			}

			// Each gun has its own report and a grenade is lobbed; shells, rockets and fragments
			// have no launch sound.
			if (this.soundSource != null) {
				float vol = AppManager.GameOptions.GetSfxVolAsFloat();
				if (this.BulletType == BulletTypes.Bullet) {
					if (firedAction == TurnData.Actions.Minigun) {
						this.soundSource.PlayOneShot(canvas.mgSound, vol);
					}
					else if (firedAction == TurnData.Actions.Blunderbus) {
						this.soundSource.PlayOneShot(canvas.shotgunSound, vol);
					}
					else if (firedAction == TurnData.Actions.Antique_Revolver) {
						this.soundSource.PlayOneShot(canvas.pistolSound, vol);
					}
					else {
						this.soundSource.PlayOneShot(canvas.rifleSound, vol);
					}
				}
				else if (this.BulletType == BulletTypes.Grenade) {
					this.soundSource.PlayOneShot(canvas.bombLaunchSound, vol);
				}
			}
		}

		private UnityEngine.Object ForOwner(UnityEngine.Object first, UnityEngine.Object second,
			UnityEngine.Object third, UnityEngine.Object fourth) {
			if (this.OwningPlayer.Id == 1) {
				return second;
			}
			else if (this.OwningPlayer.Id == 2) {
				return third;
			}
			else if (this.OwningPlayer.Id == 3) {
				return fourth;
			}
			return first;
		}

		/// <summary>
		/// Sounds what the simulation noted since the last call: a blast, picked at random from the
		/// bullet's clips, and a grenade's bounce.
		/// </summary>
		private void PlaySounds(GameCanvasBase gc) {
			if (this.soundSource != null) {
				float vol = AppManager.GameOptions.GetSfxVolAsFloat();
				if (this.playExplosionNow) {
					this.soundSource.PlayOneShot(this.explosionSfx[UnityEngine.Random.Range(0, this.explosionSfx.Length)], vol);
				}
				if (this.playBleepNow) {
					this.soundSource.PlayOneShot(((GameCanvasLink)gc).GameCanvasGUI.bombBleep, vol);
				}
			}
			this.playExplosionNow = false;
			this.playBleepNow = false;
		}
	}
}
