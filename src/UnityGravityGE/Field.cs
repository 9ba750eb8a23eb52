using System;
using System.Linq;
using CylaTro;

// Make sure that you use the class name to match the file name. thanks...

namespace UnityGravityGE {
	/// <summary>
	/// Represents a field model for the purpose of visualisation.
	/// </summary>
	public class Field : FieldModel {
		/// <summary>
		/// Held as Object, so each use casts it to GameObject; that cast only works if the
		/// shockwave1 prefab instantiates a GameObject.
		/// </summary>
		private UnityEngine.Object displayGraphic;
		private bool hasAddedGraphic;
		private UnityEngine.GameObject displayDebug;
		/// <summary>
		/// -1 matches no graphics level, so the first Display call always applies the current
		/// level.
		/// </summary>
		private int OldQuality = -1;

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

		/// <summary>
		/// Displays the field on the canvas given.
		/// </summary>
		/// <param name="gc">the canvas to display the field on</param>
		/// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
		public override void Display(GameCanvasBase gc) {
			if (!this.hasAddedGraphic) {
				if (FieldType == FieldTypes.BlackHole) {
					// Black holes get a random orientation so that many shockwaves do not look
					// identical.
					this.displayGraphic = UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.shockwave1,
						new UnityEngine.Vector3(0, 0, 0),
						UnityEngine.Quaternion.identity);
					(this.displayGraphic as UnityEngine.GameObject).transform.eulerAngles =
						new UnityEngine.Vector3((float)Randomizer.LinearRangeDouble(0, 360),
						(float)Randomizer.LinearRangeDouble(0, 360),
						(float)Randomizer.LinearRangeDouble(0, 360));
				} else {
					this.displayGraphic = UnityEngine.Object.Instantiate(
						((GameCanvasLink)gc).GameCanvasGUI.shockwave1,
						new UnityEngine.Vector3(0, 0, 0),
						UnityEngine.Quaternion.identity);
				}
				this.hasAddedGraphic = true;
			}
			(this.displayGraphic as UnityEngine.GameObject).transform.localScale =
				new UnityEngine.Vector3((float)this.Radius, (float)this.Radius, (float)this.Radius);
			(this.displayGraphic as UnityEngine.GameObject).transform.position =
				new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
			// Alpha is 1 minus the fraction of life left, so a black hole fades in as it ages:
			// with 0.25 of its life left, alpha is 0.75.
			if (this.FieldType == FieldTypes.BlackHole) {
				(this.displayGraphic as UnityEngine.GameObject).renderer.material.SetColor("_Color",
					new UnityEngine.Color(1f, 1f, 1f, 1f - (float)this.FractionOfLifeLeft()));
			}

			// handle change of texture level
			if (this.OldQuality != AppManager.GameOptions.GraphicsLevel) {
				// Leaving graphics level 0 removes the debug sphere, which is only shown at that
				// level.
				if (this.OldQuality == 0 && this.displayDebug != null) {
					UnityEngine.Object.Destroy(this.displayDebug);
				}

				// Stored first, so this block runs once for each change of level.
				this.OldQuality = AppManager.GameOptions.GraphicsLevel;
				if (AppManager.GameOptions.GraphicsLevel == 0) {
					if (this.displayDebug == null) {
						this.displayDebug = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
							 ((GameCanvasLink)gc).GameCanvasGUI.debugSphere2);
					}
					this.displayDebug.transform.localScale =
					   new UnityEngine.Vector3((float)this.Diameter, (float)this.Diameter, (float)this.Diameter);
				}
			}
			// Done every frame, because the field can move and change diameter between calls.
			if (this.displayDebug != null) {
				this.displayDebug.transform.position =
					   new UnityEngine.Vector3((float)this.X, (float)this.Y, (float)this.Z);
			}
			if (this.displayDebug != null) {
				this.displayDebug.transform.localScale =
					   new UnityEngine.Vector3((float)this.Diameter, (float)this.Diameter, (float)this.Diameter);
			}

		}
		/// <summary>
		/// Removes the field's graphics from the canvas given.
		/// </summary>
		/// <param name="gc">the canvas the field is displayed on</param>
		/// <remarks>the canvas passed needs to correlate to the canvas used by the factory</remarks>
		public override void Clear(GameCanvasBase gc) {
			// Destroys both the main graphic and any debug sphere, as Collectable.Clear does.
			UnityEngine.Object.Destroy(this.displayGraphic);
			if (this.displayDebug != null) {
				UnityEngine.Object.Destroy(this.displayDebug);
			}
		}
	}
}
