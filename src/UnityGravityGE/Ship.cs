/*
 * Gives a ship model its Unity scene objects and redraws them every frame from the model's
 * position, size and state. Display builds the model, beams, shield, health bar and human aiming
 * widgets on its first call. Each later call rescales and moves them, reacts to graphics-level
 * changes, animates the shield and heal effects, and picks which aiming and selection aids are
 * visible for the current player, input mode and selected ship. Requests from other code, such as
 * the hyperspace effect, the shield and heal toggles and redrawn shot paths, are stored in fields
 * that Display reads on its next call. Clear destroys everything Display made, including the line
 * objects for past shots and AI paths.
 */
using UnityEngine;
using CylaTro;
using System.Collections.Generic;

namespace UnityGravityGE
{
	/// <summary>
	/// Scene-side ship: the creation overrides hand off to Factory, and the remaining members keep
	/// Unity objects in step with the ShipModel state.
	/// </summary>
	public class Ship : ShipModel
	{
		/// <summary>
		/// Start and end widths of each past-shot line at full size; ScalePreviousPaths multiplies
		/// both by the fade fraction, so at half fade 0.2 and 3 become 0.1 and 1.5.
		/// </summary>
		private float startGhostWidth = 0.2f;
		private float endGhostWidth = 3f;

		/// <summary>
		/// Set once the first Display call has built the scene objects; all of Display after that
		/// block assumes displayGraphic, displayShield and healthBar exist.
		/// </summary>
		private bool hasAddedGraphic = false;
		/// <summary>
		/// Set by CreateHyperspaceFX and cleared by Display once the effect is placed at the ship
		/// position, so each request spawns one effect.
		/// </summary>
		bool CreateHyperspaceFxNow = false;		// cant make objects outside of main thread for Unity

		public GameObject displayGraphic;			// the image
		public GameObject shipBeamFull;		// the highlight over the image with option 1 full on
		public GameObject shipBeamHalf;		// the highlight over the image with option 2 half on
		public GameObject displayAimLine;
		public GameObject displayCrossHair;
		public GameObject displayMoveArrow;
		public GameObject displayDebug; 
		public GameObject displayShield;
		public GameObject displayHeal;
		public GameObject displayGhost;
		public GameObject healthBarGameObject;
		public AudioSource soundSource;

		/// <summary>
		/// Cached during Display's setup only for human saucers and turrets, and read by the
		/// selection highlight to test mouse hover and to hold or cancel flashing.
		/// </summary>
		private ClickToSelect clickToSelectFull;
		private ClickToSelect clickToSelectHalf;
		private ClickToSelect clickToSelectShip;
		private FlashColour displayGraphicFlashColour;
		private FlashColour shipBeamHalfFlashColour;
		private FlashColour shipBeamFullFlashColour;

		public HealthBar healthBar;

		public List<GameObject> previousShots;

		/// <summary>
		/// Model size per unit of Diameter: 0.34 for saucers, set to 0.17 when a turret or cargo
		/// model is built. With Diameter 10 a saucer is scaled 3.4 and a turret 1.7; the ghost
		/// sprite uses the same factor.
		/// </summary>
		public float modelScaleFactor = 0.34f;
		public float barScaleFactor = 1.6f;
		public bool healOn = false;
		/// <summary>
		/// Quality component taken from the model, which may be absent; OldQuality starts at -1 so
		/// the first Display call always applies the current graphics level.
		/// </summary>
		private IChangeQuality ChangeQuality;
		private int OldQuality = -1;

		private bool showAiDebug = false;

		/// <summary>
		/// Turn count for which AI debug lines were last drawn, so they are rebuilt at most once
		/// per turn while simulating.
		/// </summary>
		private int ShownAiForTurn = -1;
		public List<GameObject> aiPaths = new List<GameObject>();

		/// <summary>
		/// Fractions of Diameter used to push the model down in z, lift the shield and place the
		/// health bar; only saucers set them, so other ship types keep zero.
		/// </summary>
		private float zDisplaceFrac;
		private float zDisplaceHealthFrac;
		/// <summary>
		/// A roar plays when more than durationOfSfx seconds have passed since timeOfLastSfx, and
		/// the interval is then re-rolled between 2 and 5 seconds.
		/// </summary>
		float timeOfLastSfx = 0;
		float durationOfSfx = 3f;
		bool doSfx = true;

		/// <summary>
		/// Crosshair offset from the ship centre, written by GeomHelper.PolarToCart on each frame
		/// the aim widgets update.
		/// </summary>
		float X2;
		float Y2;
		float Z2;
		/// <summary>
		/// Time.time of the last frame this ship was shown selected in Aim mode; FadeGhostPaths
		/// measures its pause and fade from here.
		/// </summary>
		float ghostLastVisible;
		/// <summary>
		/// Records whether the past-shot lines are active, so showing and hiding touch the objects
		/// only on a change, and fading applies only while they are shown.
		/// </summary>
		bool isShowingPreviousPaths = false;


		// These Objects should never be instantiated directly -- instead use Factory
		public Ship(double radius, Player owningPlayer, ShipTypes type)
			: base(radius, owningPlayer, type)
		{
			// Nothing
		}

		// there are ways to do these so that users are forced to use them -- but lets just deal with it for now...

		public override BulletModel CreateBullet(BulletModel.BulletTypes type)
		{
			// These creation overrides delegate to Factory; CreateCollectable passes its arguments
			// in the order type, radius.
			return Factory.CreateBullet(type);
		}

		public override FieldModel CreateField(FieldModel.FieldTypes type)
		{
			return Factory.CreateField(type);
		}

		public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
		{
			return Factory.CreateCollectable(type, radius);
		}

		public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type) 
		{
			return Factory.CreateParticle(type);
		}

		/// <summary>
		/// Destroys every scene object this ship created. The health bar's own Clear runs before
		/// its object is destroyed, and healthBar is set to null along with it.
		/// </summary>
		public override void Clear(GameCanvasBase gc)
		{
			GameObject.Destroy(displayMoveArrow);
			GameObject.Destroy(displayCrossHair);
			GameObject.Destroy(displayAimLine);
			GameObject.Destroy(displayGraphic);
			GameObject.Destroy(shipBeamHalf);
			GameObject.Destroy(shipBeamFull);
			GameObject.Destroy(displayGhost);

			if (displayDebug != null) {
				GameObject.Destroy(displayDebug);
			}

			if (displayHeal != null) {
				GameObject.Destroy(displayHeal);
			}

			if (displayShield != null) {
				GameObject.Destroy(displayShield);
			}

			if(healthBarGameObject != null)
			{
				healthBarGameObject.GetComponent<HealthBar>().Clear();
				GameObject.Destroy(healthBarGameObject);
				healthBar = null;
			}

			// Destroys the past-shot and AI debug line objects and empties both lists.
			ClearPreviousShotPaths();
			ClearAiDebugGraphics();
		}

		/// <summary>
		/// Shield animation state: 1 grows shieldScale toward 1, -1 shrinks it toward 0 and then
		/// hides the shield, 0 holds the current size.
		/// </summary>
		private int shrinkShield = 0;

		/// <summary>
		/// Called every frame with the canvas, which must be a GameCanvasLink because every asset
		/// is read through its GameCanvasGUI.
		/// </summary>
		public override void Display(GameCanvasBase gc)
		{
			if (doSfx && soundSource != null)
			{
				// If the last roar was at 10 s and the interval rolled 3.5, the next one plays on
				// the first frame after 13.5 s. The integer Random.Range excludes its upper bound,
				// so any clip in mammothRoar can be picked.
				if (Time.time - timeOfLastSfx > durationOfSfx) 
				{
					timeOfLastSfx = Time.time;
					float vol = AppManager.GameOptions.GetSfxVolAsFloat();
					soundSource.PlayOneShot(((GameCanvasLink)gc).GameCanvasGUI.mammothRoar[Random.Range(0, ((GameCanvasLink)gc).GameCanvasGUI.mammothRoar.Length)], vol);
					durationOfSfx = Random.Range(2f, 5f);
				}

			}

			// Spawned at the origin, then moved to the ship's current X, Y and Z.
			if (CreateHyperspaceFxNow) {
				GameObject hyperspaceFx = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.hyperspaceFx, Vector3.zero, Quaternion.identity);
				CreateHyperspaceFxNow = false;
				hyperspaceFx.transform.position = new Vector3((float)X, (float)Y, (float)Z);
			}

			// AI path drawing needs graphics level 0 (which sets showAiDebug), a computer player
			// and the simulating state; ShownAiForTurn limits the rebuild to once per TurnCount.
			if (showAiDebug && !OwningPlayer.IsHuman && Game.CurrentGame.CurrentState == GameModel.GameState.Simulating) {
				if (ShownAiForTurn != Game.CurrentGame.TurnCount) {
					ClearAiDebugGraphics();				
					ShowAiDebugGraphics(((GameCanvasLink)gc).GameCanvasGUI);
					ShownAiForTurn = Game.CurrentGame.TurnCount;
				}
			}

			// Generic setup
			if (!hasAddedGraphic)
			{
				Debug.Log("Ship Display: " + DebugInfo().ToString());

				// pick the correct one
				if (ShipType == ShipTypes.Saucer)
				{
					// Saucers sink the model by a quarter Diameter and lift the health bar 0.6
					// Diameter. The model prefab and beam pair follow OwningPlayer.Id 0 to 3, and
					// beams exist only for human owners. Any other id gets the first saucer model
					// with no beams or sound.
					zDisplaceFrac = 0.25f;
					zDisplaceHealthFrac = 0.6f;
					if (OwningPlayer.Id == 0)
					{
						// The spawn position is only a starting point; later in this same call it
						// is overwritten from X, Y and Z.
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ship1, new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam1, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam1a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						// The model's own AudioSource, if it has one, becomes soundSource and
						// turns on the periodic roar at the top of Display.
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 1)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ship2, new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam2, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam2a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 2)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ship3, new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam3, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam3a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 3)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ship4, new Vector3(1f, 1f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam4, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam4a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ship1, new Vector3(1f, 1f, 1f), Quaternion.identity);
					}
				}
				else if (ShipType == ShipTypes.Turret)
				{
					// Turrets use half the saucer scale and index the turret array by owner id,
					// with beams again only for human owners.
					modelScaleFactor = 0.17f;
					if (OwningPlayer.Id == 0)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.turret[0], new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam1, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam1a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 1)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.turret[1], new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam2, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam2a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 2)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.turret[2], new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam3, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam3a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 3)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.turret[3], new Vector3(1f, 1f, 1f), Quaternion.identity);
						if (OwningPlayer.IsHuman)
						{
							shipBeamFull = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam4, new Vector3(1f, 5f, 1f), Quaternion.identity);
							shipBeamHalf = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shipBeam4a, new Vector3(1f, 5f, 1f), Quaternion.identity);
						}
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.turret[0], new Vector3(1f, 1f, 1f), Quaternion.identity);
					}
				}
				else if (ShipType == ShipTypes.Cargo)
				{
					// Cargo models get no beams for any owner; an unknown id falls back to the
					// first turret model.
					modelScaleFactor = 0.17f;
					if (OwningPlayer.Id == 0)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.cargo[0], new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 1)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.cargo[1], new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 2)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.cargo[2], new Vector3(1f, 5f, 1f), Quaternion.identity);
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else if (OwningPlayer.Id == 3)
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.cargo[3], new Vector3(1f, 1f, 1f), Quaternion.identity);
						if (displayGraphic.GetComponent<AudioSource>() != null)
							soundSource = displayGraphic.GetComponent<AudioSource>();
					}
					else
					{
						displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.turret[0], new Vector3(1f, 1f, 1f), Quaternion.identity);
					}
				}
				else
				{
					// Any other ship type uses the first saucer model with the default scale, zero
					// z offsets and no beams.
					displayGraphic = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ship1, new Vector3(1f, 5f, 1f), Quaternion.identity);
				}

				// remove the flag for next time
				hasAddedGraphic = true;

				// GetComponent returns null when the model has no ShipQuality, and the quality
				// code below checks for that.
				ChangeQuality = displayGraphic.GetComponent<ShipQuality>();

				// display shield
				displayShield = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.shield, new Vector3(0f, 0f, 0f), Quaternion.identity);
				// The shield starts hidden; TurnShieldOn activates it and the shield block below
				// animates its scale.
				displayShield.SetActive(false);

				// display rotation
				displayGraphic.transform.RotateAround(Vector3.forward, (float)Randomizer.LinearRangeDouble(0.0, 6.283));

				// healthbar
				healthBarGameObject = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.healthBar, new Vector3(0f, 0f, 0f), Quaternion.identity);
				healthBar = healthBarGameObject.GetComponent<HealthBar>();
				// A full-health ship leaves the bar at its default; anything below 0.9999 is
				// written at once, so a ship built already damaged shows the right level.
				if (HealthFraction < .9999)
				{
					healthBar.SetHealth((float)HealthFraction);
				}

				// aim line, if human
				if (OwningPlayer.IsHuman)
				{
					displayAimLine = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.aimBeam, Vector3.zero, Quaternion.identity);
					displayCrossHair = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.crossHair, Vector3.zero, Quaternion.identity);
					displayAimLine.transform.RotateAround(Vector3.forward, 0);

					// move arrow
					displayMoveArrow = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.arrow, Vector3.zero, Quaternion.identity);
				}

				// turn off the wobble
				if (displayGraphic.GetComponent<ShipWobble>() != null)
					displayGraphic.GetComponent<ShipWobble>().enabled = false;

				// link graphic to ship, so can see what is touching (via inheriting from MonoBehaviour),
				// and fiddle with touch controls
				displayGraphic.GetComponent<ShipRef>().theShip = this;

				// Click and flash components are cached for human saucers and turrets, the ships
				// given beams; the later highlight code reads them for any human ship, so a human
				// cargo ship relies on those paths not being reached. Only saucer models are
				// clicked themselves.
				if (ShipType == ShipTypes.Saucer || ShipType == ShipTypes.Turret)
				{
					if (ShipType == ShipTypes.Saucer)
						displayGraphic.GetComponent<ClickToSelect>().TargetShip = this;

					if (OwningPlayer.IsHuman)
					{
						clickToSelectFull = shipBeamFull.GetComponent<ClickToSelect>();
						clickToSelectHalf = shipBeamHalf.GetComponent<ClickToSelect>();
						clickToSelectShip = displayGraphic.GetComponent<ClickToSelect>();
						displayGraphicFlashColour = displayGraphic.GetComponent<FlashColour>();
						shipBeamFullFlashColour = shipBeamFull.GetComponent<FlashColour>();
						shipBeamHalfFlashColour = shipBeamHalf.GetComponent<FlashColour>();
						// The crosshair, move arrow and both beams are given this ship as their
						// target, so their click components act on it.
						displayCrossHair.GetComponent<CrosshairClicked>().TargetShip = this;
						displayMoveArrow.GetComponent<MoveArrowClicked>().TargetShip = this;
						shipBeamFull.GetComponent<ClickToSelect>().TargetShip = this;
						shipBeamHalf.GetComponent<ClickToSelect>().TargetShip = this;
					}

				}
			}

			// check if need to create/destroy debug ball
			if (OldQuality != AppManager.GameOptions.GraphicsLevel) {
				// clean up
				if (OldQuality == 0) {
					
					// Leaving level 0 removes the debug sphere and AI lines made for that level.
					if (displayDebug != null) {
						GameObject.Destroy(displayDebug);
					}

					ClearAiDebugGraphics();
				}
				
				// setup for changed value
				OldQuality = AppManager.GameOptions.GraphicsLevel;

				// Level 0 turns on the debug sphere and AI path drawing; the sphere is created
				// only once and sized to Diameter.
				if (AppManager.GameOptions.GraphicsLevel == 0) {
					showAiDebug = true;
					if (displayDebug == null) {
						displayDebug = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.debugSphere);
					}
					displayDebug.transform.localScale = new Vector3((float)Diameter, (float)Diameter, (float)Diameter);
				}
				else {
					showAiDebug = false;
				}
				
				// change shielding graphic
				if (ChangeQuality != null)
				{
					// Passes the new level to the model's quality component on every change,
					// including the first call.
					ChangeQuality.SetQualityLevel(AppManager.GameOptions.GraphicsLevel);
				}
			}

			// Update physical graphics
			displayGraphic.transform.localScale = new Vector3((float)(modelScaleFactor * Diameter), (float)(modelScaleFactor * Diameter), (float)(modelScaleFactor * Diameter)); // arbitrary
			// From here on every call rescales and repositions from the current model values, so
			// growth or motion in the model shows on the next frame. The bar scale is 1.6 ×
			// Diameter.
			healthBar.UpdateScale((float)(barScaleFactor * Diameter));
			if (displayDebug != null) {
				displayDebug.transform.localScale = new Vector3((float)(1.0 * Diameter), (float)(1.0 * Diameter), (float)(1.0 * Diameter));
				displayDebug.transform.position = new Vector3((float)X, (float)Y, (float)Z);
			}

			// update rotation if animation doesn't do it for us
			if (OrientationScheme == OrientationSchemes.FaceAiming)
			{
				// In FaceAiming mode the model yaws to the firing angle minus 90 degrees and then
				// pitches by AimUpAngle; the aim line below uses the same rotation.
				displayGraphic.transform.rotation = Quaternion.Euler(0f, 0f, (float)CurrentFiringSolution.Angle - 90f)
					* Quaternion.Euler((float)CurrentFiringSolution.AimUpAngle, 0f, 0f);
			}

			// update positions
			displayGraphic.transform.position = new Vector3((float)X, (float)Y, (float)Z - zDisplaceFrac * (float)Diameter);
			// With zDisplaceHealthFrac 0.6 and Diameter 10, a saucer's bar sits 6 units along
			// Vector3.forward from the centre while the model sits 2.5 below it.
			healthBar.UpdatePosition(new Vector3((float)X, (float)Y, (float)Z) + (zDisplaceHealthFrac * (float)Diameter) * Vector3.forward);

			// update shield
			displayShield.transform.localScale = new Vector3((float)(shieldScale * Diameter), (float)(shieldScale * Diameter), (float)(shieldScale * Diameter)); // arbitrary
			displayShield.transform.position = new Vector3((float)X, (float)Y, (float)Z + (zDisplaceFrac * (float)Diameter));

			// deal with shield being on
			if (shrinkShield == -1)
			{
				// Shrinks at 0.8 per second, so a full shield takes 1.25 s to vanish; at zero it
				// is clamped and hidden, and the animation stops.
				shieldScale -= 0.8f * Time.deltaTime;

				if (shieldScale <= 0f)
				{
					shrinkShield = 0;
					shieldScale = 0f;
					displayShield.SetActive(false);
				}
			}
			else if (shrinkShield == 1)
			{
				// Grows at the same rate from the 0 set by TurnShieldOn, reaching 1 after 1.25 s,
				// where it is clamped and held.
				shieldScale += 0.8f * Time.deltaTime;

				if (shieldScale >= 1f)
				{
					shrinkShield = 0;
					shieldScale = 1f;
				}
			}

			// deal with healing on
			if (healOn)
			{
				// make healing graphic
				if (displayHeal == null)
				{
					// The heal effect is created on the first frame healOn is true and reused
					// after that; TurnHealFxOff only hides it. Its size is healScale × Diameter,
					// which is 0.5 for Diameter 10.
					displayHeal = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.healFx, new Vector3(0f, 0f, 0f), Quaternion.identity);
				}

				// move heal sphere around
				displayHeal.transform.localScale = new Vector3((float)(healScale * Diameter), (float)(healScale * Diameter), (float)(healScale * Diameter)); // arbitrary
				displayHeal.transform.position = new Vector3((float)X, (float)Y, (float)Z + (0.25f * (float)Diameter));
			}

		
			// put healthbar up - assume on all the time until delete (since what can happen off screen)
			healthBar.SetActive(true);

			// aiming effects
			if (Game.CurrentGame.CurrentPlayer == OwningPlayer
				&& Game.CurrentGame.CurrentState == GameModel.GameState.Inputing)
			{
				// Add a beam showing each target is "aiming" at
				if (CurrentFiringSolution.DisplayAimLine())
				{
					// Whether the aim line and crosshair show is left to the firing solution's
					// DisplayAimLine.
					displayAimLine.SetActive(true);
					displayCrossHair.SetActive(true);
				}
				else
				{
					displayAimLine.SetActive(false);
					displayCrossHair.SetActive(false);
				}

				// move arrow stuff
				if (!CanMove)
				{
					displayMoveArrow.SetActive(false);
				}
				else
				{
					displayMoveArrow.SetActive(true);
				}

				// update line
				GeomHelper.PolarToCart(out X2, out Y2, out Z2, Radius * 4, CurrentFiringSolution.AngleRad,
					CurrentFiringSolution.AimUpAngleRad, Is3D);				

				// The aim line is scaled to 5 × Diameter and rotated like the model. The crosshair
				// sits at the ship position plus the X2, Y2, Z2 offset built from Radius × 4 and
				// both aim angles, with the mirrored rotation of +90 degrees and negated pitch.
				displayAimLine.transform.localScale = new Vector3((float)(5.0 * Diameter), (float)(5.0 * Diameter), (float)(5.0 * Diameter));
				displayAimLine.transform.position = new Vector3((float)X, (float)Y, (float)Z);
				displayAimLine.transform.rotation = Quaternion.Euler(0f, 0f, (float)CurrentFiringSolution.Angle - 90f)
					* Quaternion.Euler((float)CurrentFiringSolution.AimUpAngle, 0f, 0f);
				
				displayCrossHair.transform.localScale = new Vector3((float)Diameter, (float)Diameter, (float)Diameter);
				displayCrossHair.transform.position = new Vector3((float)X + X2, (float)Y + Y2, (float)Z + Z2);
				displayCrossHair.transform.rotation = Quaternion.Euler(0f, 0f, (float)CurrentFiringSolution.Angle + 90f)
					* Quaternion.Euler(-(float)CurrentFiringSolution.AimUpAngle, 0f, 0f);

				// Arrow size grows with move distance: 0 gives scale 0, and 100 gives 0.004 × 100
				// + 0.2 = 0.6, which is then multiplied by Diameter.
				float arrowScale = CurrentFiringSolution.MoveDistance == 0 ? 0f : (float)CurrentFiringSolution.MoveDistance * 0.004f + 0.2f;

				displayMoveArrow.transform.localScale = new Vector3((float)(arrowScale * Diameter), (float)(arrowScale * Diameter), (float)(arrowScale * Diameter)); // arbitrary
				displayMoveArrow.transform.position = new Vector3((float)X, (float)Y, (float)Z - (0 * (float)Diameter));
				displayMoveArrow.transform.rotation = Quaternion.Euler(0f, 0f, (float)CurrentFiringSolution.MoveAngle - 90f)
					* Quaternion.Euler((float)CurrentFiringSolution.MoveUpAngle, 0f, 0f);

				// make "can be clicked" beam
				float beamScale = Mathf.Max((float)(0.3 * 2 * Diameter), 3f);
				// Beams are at least 3 wide and 25 long: Diameter 2 gives max(1.2, 3) = 3 and
				// max(16, 25) = 25, and Diameter 5 gives 3 and 40. Both beams are lifted by their
				// length in z.
				float beamLength = Mathf.Max((float)(4 * 2 * Diameter), 25f);

				// Lightbeam 1 ( single L R)						
				shipBeamFull.transform.localScale = new Vector3(beamScale, beamScale, beamLength);
				shipBeamFull.transform.position = new Vector3((float)X, (float)Y, (float)Z + beamLength);
				
				// Lightbeam 2 (R G B)								
				shipBeamHalf.transform.localScale = new Vector3(beamScale, beamScale, beamLength);
				shipBeamHalf.transform.position = new Vector3((float)X, (float)Y, (float)Z + beamLength);

				// When this ship is the selected ship in Aim mode, the beams, arrow and bar are
				// hidden and the ghost and past-shot paths are shown. ghostLastVisible is
				// refreshed on every such frame, so fading starts only after leaving this mode.
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim 
					&& Game.CurrentGame.CurrentShip != null && Game.CurrentGame.CurrentShip.Id == Id)
				{
					// probably showing moves
					shipBeamHalf.SetActive(false);
					shipBeamFull.SetActive(false);
					displayMoveArrow.SetActive(false);
					healthBar.SetActive(false);

					// Make ghost sprite at prev location
					if (displayGhost == null)
					{
						displayGhost = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.ghostShip, new Vector3(1f, 5f, 1f), Quaternion.identity);
					}
					
					displayGhost.transform.localScale = new Vector3((float)(modelScaleFactor * Diameter), (float)(modelScaleFactor * Diameter), (float)(modelScaleFactor * Diameter)); // arbitrary
					displayGhost.transform.position = new Vector3((float)PrevX, (float)PrevY, (float)PrevZ);


					// Make ghost paths
					if (RegenPathDisplay)
					{
						// RegenPathDisplay requests a rebuild; resetting isShowingPreviousPaths
						// lets ShowPreviousPaths activate the new lines and set their full width.
						ClearPreviousShotPaths();
						SetUpPreviousShots(((GameCanvasLink)gc).GameCanvasGUI);
						RegenPathDisplay = false;
						isShowingPreviousPaths = false;
					}

					// Put up Ghost Ship
					if (displayGhost != null)
					{
						// The ghost marks the previous position and shows only when one is
						// recorded and differs from the current position.
						if (!IsPrevOnTopOfPosition() && HasPrevPos)
						{
							displayGhost.SetActive(true);
						}
						else
						{
							displayGhost.SetActive(false);
						}
					}

					// show for a while
					ShowPreviousPaths();
					ghostLastVisible = Time.time;
				}
				else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move 
					&& Game.CurrentGame.CurrentShip != null && Game.CurrentGame.CurrentShip.Id == Id )
				{
					// probably showing attacks
					FadeGhostPaths();
					// Selected in Move mode: the aim aids, beams and bar are hidden while the
					// ghost and paths keep fading.
					healthBar.SetActive(false);
					displayAimLine.SetActive(false);
					displayCrossHair.SetActive(false);
					shipBeamHalf.SetActive(false);
					shipBeamFull.SetActive(false);
				}
				else
				{
					// nothing showing makes me want to make ghost fade
					FadeGhostPaths();
					// This ship is not selected, so the bar returns and, for human owners, the
					// beam shows whether the ship has entered its turn.
					healthBar.SetActive(true);

					// okay if its just me (highlight hotspot)
					if (OwningPlayer.IsHuman)
					{
						// which status
						if ( HasEnteredTurn )
						{
							// Half beam after the turn is entered, full beam before. In ZoomOut
							// mode, hovering the visible beam holds the flash on both model and
							// beam; otherwise the flash is cancelled every frame.
							shipBeamHalf.SetActive(true);
							shipBeamFull.SetActive(false);

							// deal with clicking it - need to do if mouse is over it
							if (Game.CurrentGame.CurrentInputMode == Game.InputMode.ZoomOut && 
								clickToSelectHalf.IsMouseOver)
							{
								displayGraphicFlashColour.HoldFlash();
								shipBeamHalfFlashColour.HoldFlash();
							}else
							{
								displayGraphicFlashColour.CancelFlash();
								shipBeamHalfFlashColour.CancelFlash();
							}
						}
						else
						{
							shipBeamHalf.SetActive(false);
							shipBeamFull.SetActive(true);
							if (Game.CurrentGame.CurrentInputMode == Game.InputMode.ZoomOut && 
								clickToSelectFull.IsMouseOver)
							{
								displayGraphicFlashColour.HoldFlash();
								shipBeamFullFlashColour.HoldFlash();
							}else
							{
								displayGraphicFlashColour.CancelFlash();
								shipBeamFullFlashColour.CancelFlash();
							}
						}
					}
				}


			}
			else // other players
			{
				// hide paths
				HidePreviousPaths();

				// Off-turn, the paths and ghost are hidden and the human-only widgets are switched
				// off, each checked for null first.
				if (displayGhost != null)
					displayGhost.SetActive(false);

				if (OwningPlayer.IsHuman)
				{

					if (displayAimLine != null)
						displayAimLine.SetActive(false);
					
					if (displayCrossHair != null)
						displayCrossHair.SetActive(false);

					if (displayMoveArrow != null)
						displayMoveArrow.SetActive(false);

					if (shipBeamFull != null)
						shipBeamFull.SetActive(false);

					if (shipBeamHalf != null)
						shipBeamHalf.SetActive(false);

				}
			}
		}

		/// <summary>
		/// Shrinks and then hides the ghost and past-shot lines once the ship leaves Aim mode. For
		/// 4 s after ghostLastVisible nothing changes; over the next 2 s the fraction falls from 1
		/// to 0, so 5 s after gives 1 - (5 - 4) / 2 = 0.5; after 6 s both are hidden.
		/// </summary>
		private void FadeGhostPaths() 
		{
			if (Time.time - ghostLastVisible > ghostFadeTime + ghostFadePauseTime)
			{
				// hide thing if finished fading
				if (displayGhost != null)
					displayGhost.SetActive(false);
				
				HidePreviousPaths();
			}
			else if (Time.time - ghostLastVisible > ghostFadePauseTime)
			{
				// else fade from time of select
				float fract = 1.0f - (Time.time - ghostLastVisible - ghostFadePauseTime) / ghostFadeTime;
				if (fract < 0f) fract = 0f;

				// fade ghost
				if (displayGhost != null)
					displayGhost.transform.localScale = new Vector3((float)(fract * modelScaleFactor * Diameter), (float)(fract * modelScaleFactor * Diameter), (float)(fract * modelScaleFactor * Diameter)); // arbitrary

				// fade lines
				ScalePreviousPaths(fract);
			}
		}


		public override void DisplayFiringSolution(GameCanvasBase targetDisplay)
		{
			// no use for now
		}

		/// <summary>
		/// Destroys each past-shot line object and empties the list; does nothing until a list has
		/// been built.
		/// </summary>
		private void ClearPreviousShotPaths() 
		{
			if (previousShots != null) {
				foreach (GameObject gameObj in previousShots)
				{
					GameObject.Destroy(gameObj);
				}
				previousShots.Clear();
			}
		}

		/// <summary>
		/// Activates the lines and resets their widths, which a fade may have shrunk, only when
		/// they were not already showing; the flag is set either way.
		/// </summary>
		private void ShowPreviousPaths() 
		{
			if (!isShowingPreviousPaths && previousShots != null) {
				foreach (GameObject gameObj in previousShots)
				{
					gameObj.GetComponent<LineRenderer>().SetWidth(startGhostWidth, endGhostWidth);
					gameObj.SetActive(true);
				}
			}
			isShowingPreviousPaths = true;
		}

		/// <summary>
		/// Deactivates the lines only if they were showing, then records them as hidden.
		/// </summary>
		private void HidePreviousPaths()
		{
			if (isShowingPreviousPaths && previousShots != null) {
				foreach (GameObject gameObj in previousShots)
				{
					gameObj.SetActive(false);
				}
			}
			isShowingPreviousPaths = false;
		}

		/// <summary>
		/// Multiplies both line widths by scale, but only while the lines count as shown.
		/// </summary>
		private void ScalePreviousPaths(float scale)
		{
			if (isShowingPreviousPaths && previousShots != null) {
				foreach (GameObject gameObj in previousShots)
				{
					gameObj.GetComponent<LineRenderer>().SetWidth(startGhostWidth * scale, endGhostWidth * scale);
				}
			}
		}

		
		/// <summary>
		/// Destroys each AI path line and empties aiPaths.
		/// </summary>
		private void ClearAiDebugGraphics()
		{
			if (aiPaths != null) {
				foreach (GameObject gameObj in aiPaths)
				{
					GameObject.Destroy(gameObj);
				}
				aiPaths.Clear();
			}
		}

		/// <summary>
		/// Draws one line per path from the owner's GetThoughts for this ship, taking each vertex
		/// from a PathPoint's X, Y and Z; the objects are kept in aiPaths for ClearAiDebugGraphics.
		/// </summary>
		private void ShowAiDebugGraphics(GameCanvas gc)
		{
			List<List<CelestialObject.PathPoint>> thoughts = OwningPlayer.GetThoughts(Id);

			foreach (List<CelestialObject.PathPoint> singleThought in thoughts)
			{
				GameObject bulletGameObject = (GameObject)GameObject.Instantiate(gc.shotLine, new Vector3(0f, 0f, 0f), Quaternion.identity);
				LineRenderer lineRenderer = bulletGameObject.GetComponent<LineRenderer>();
				lineRenderer.SetVertexCount(singleThought.Count);
				for (int i = 0; i < singleThought.Count; ++i)
				{
					lineRenderer.SetPosition(i, new Vector3((float)singleThought[i].X, (float)singleThought[i].Y, (float)singleThought[i].Z));
				}

				aiPaths.Add(bulletGameObject);
			}
		}

		/// <summary>
		/// Builds a fresh list with one line object for every path of every recent bullet; the
		/// caller clears the old list first. With no RecentBullets the list stays empty.
		/// </summary>
		private void SetUpPreviousShots(GameCanvas gc)
		{
			previousShots = new List<GameObject>();

			if (RecentBullets != null)
			{
				foreach (BulletModel aBullet in RecentBullets)
				{
					foreach (List<CelestialObject.PathPoint> singlePath in aBullet.GetPaths()) {
						
						GameObject bulletGameObject = (GameObject)GameObject.Instantiate(gc.shotLine, new Vector3(0f, 0f, 0f), Quaternion.identity);
						LineRenderer lineRenderer = bulletGameObject.GetComponent<LineRenderer>();
						lineRenderer.SetVertexCount(singlePath.Count);
						for(int i =0; i < singlePath.Count; i ++)
							lineRenderer.SetPosition(i, new Vector3((float)singlePath[i].X, (float)singlePath[i].Y, (float)singlePath[i].Z));

				
						previousShots.Add(bulletGameObject);
					}
				}
			}
		}

		/// <summary>
		/// Setting healOn makes Display create the heal effect or keep moving it; an existing
		/// effect is reactivated here.
		/// </summary>
		public override void TurnHealFxOn()
		{
			if (displayHeal != null) displayHeal.SetActive(true);
			healOn = true;
		}

		public override void TurnHealFxOff()
		{
			healOn = false;
			if (displayHeal != null) displayHeal.SetActive(false);
		}

		/// <summary>
		/// Restarts the grow animation from zero each time; displayShield must already exist, which
		/// the first Display call ensures.
		/// </summary>
		public override void TurnShieldOn()
		{
			shrinkShield = 1;
			shieldScale = 0;
			displayShield.SetActive(true);
		}

		public override void TurnShieldOff()
		{
			// Shrinking starts from the current scale; Display hides the shield when it reaches
			// zero.
			shrinkShield = -1;
		}

		/// <summary>
		/// Converts damage done into the value passed to FlashMaterial: 50 damage gives 1.0.
		/// </summary>
		private float timeFactor = 0.02f;

		/// <summary>
		/// Applies damage through the base model, flashes the model by the amount done, and updates
		/// the bar only when some damage landed.
		/// </summary>
		public override double Damage(double amount, CelestialObject causingObject, out bool isKill)
		{
			double amountDone = base.Damage(amount, causingObject, out isKill);

			displayGraphic.GetComponent<FlashColour>().FlashMaterial ((float)amountDone * timeFactor);

			if (amountDone > 0)
			{
				healthBar.SetHealth((float)HealthFraction);
			}


			return amountDone;
		}

		/// <summary>
		/// Heals through the base model and refreshes the bar only when the amount done is
		/// positive.
		/// </summary>
		public override double Heal(double amount, CelestialObject causingObject)
		{
			double amountDone = base.Heal(amount, causingObject);
	
			if (amountDone > 0)
			{
				healthBar.SetHealth((float)HealthFraction);
			}
			
			
			return amountDone;
		}

		/// <summary>
		/// Keeps the base behaviour and asks the next Display call to spawn the effect.
		/// </summary>
		public override void CreateHyperspaceFX() 
		{
			base.CreateHyperspaceFX();
			CreateHyperspaceFxNow = true;
		}

		/// <summary>
		/// Ghost timing: a 4 s pause then a 2 s fade, 6 s in total from ghostLastVisible.
		/// </summary>
		private float ghostFadePauseTime = 4f;
		private float ghostFadeTime = 2f;
		private float healScale = 0.05f;
		/// <summary>
		/// Current shield size in Diameter units, driven between 0 and 1 by the shield animation.
		/// </summary>
		private float shieldScale = 1f;
	}
}
