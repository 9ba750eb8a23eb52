/*
 * Turns a planet model into a Unity scene object and keeps the two in step on each Display call.
 * The first call instantiates a prefab chosen by PlanetType, for several types picked at random
 * from the pools on the canvas's GameCanvasGUI, and caches the quality component that prefab
 * carries. Later calls reapply the global graphics level when it changes and rescale the graphic
 * and its particles when Diameter changes. Every call moves the graphic to X, Y, Z. The create
 * methods pass each request to Factory, and Clear destroys the objects Display built.
 */
using System;
using UnityEngine;
using CylaTro;

namespace UnityGravityGE
{
	public class Planet : PlanetModel
	{
		/// <summary>
		/// Set only for star, giant, supergiant, moon, earth-like, asteroid and gas giant graphics,
		/// from the new instance's SunQuality or PlanetQuality component; for the other types it
		/// stays null and quality changes skip it.
		/// </summary>
		private IChangeQuality ChangeQuality;
		/// <summary>
		/// -1 matches no graphics level, so the first Display call always applies the current
		/// level.
		/// </summary>
		private int OldQuality = -1;

		/// <summary>
		/// Guards the instantiation block in Display so each Planet creates its graphic once.
		/// </summary>
		private bool hasAddedGraphic = false;
		/// <summary>
		/// Starts at 0, so the first Display with a nonzero Diameter sets the scale; after that,
		/// scaling reruns only when Diameter changes.
		/// </summary>
		private double OldDiameter;

		private GameObject planetGraphic;
		/// <summary>
		/// Sphere shown while the graphics level is 0, scaled to the raw Diameter and kept at the
		/// planet's position.
		/// </summary>
		public GameObject displayDebug;
		/// <summary>
		/// Multiplies Diameter for planetGraphic only; asteroids use 0.5, so a diameter of 10 gives
		/// the graphic a scale of 5 while the debug sphere stays at 10.
		/// </summary>
		private float GraphicsScaleFactor = 1.0f;
		
		public Planet(double radius)
			:base(radius)
		{
		}
		public override BulletModel CreateBullet(BulletModel.BulletTypes type)
		{
			return Factory.CreateBullet(type);
		}
		public override FieldModel CreateField(FieldModel.FieldTypes type)
		{
			return Factory.CreateField(type);
		}
		public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
		{
			// Factory takes the type first and the radius second, the reverse of this override's
			// parameters.
			return Factory.CreateCollectable(type, radius);
		}
		public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
		{
			return Factory.CreateParticle(type);
		}

		/// <summary>
		/// Removes the graphic and any debug sphere that Display created.
		/// </summary>
		public override void Clear(GameCanvasBase gc)
		{
			MonoBehaviour.Destroy(planetGraphic);
			if (displayDebug != null)
				MonoBehaviour.Destroy(displayDebug);
		}
		public override void Display(GameCanvasBase gc)
		{
	
			if (!hasAddedGraphic)
			{
				if (PlanetType == PlanetTypes.Star)
				{
					// The spawn position is temporary, because the end of Display moves the
					// graphic to X, Y, Z on every call.
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomStar(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<SunQuality>() ;
				}
				else if (PlanetType == PlanetTypes.Moon)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomMoon(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<PlanetQuality>() ;
				}
				else if (PlanetType == PlanetTypes.EarthLike)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomPlanet(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<PlanetQuality>() ;
				}
				else if (PlanetType == PlanetTypes.Asteroid)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomAsteroid(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<PlanetQuality>() ;
					GraphicsScaleFactor = 0.5f;
				}
				else if (PlanetType == PlanetTypes.GasGiant)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomGasGiant(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<PlanetQuality>() ;
				}
				else if (PlanetType == PlanetTypes.WhiteDwarf)
				{
					// White dwarf, wormhole, black hole and white hole each use one fixed prefab
					// and set no ChangeQuality.
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.dwarf1, new Vector3(1,5,1) , Quaternion.identity);
				}
				else if (PlanetType == PlanetTypes.Wormhole)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.wormhole1, new Vector3(1,5,1) , Quaternion.identity);
				}
				else if (PlanetType == PlanetTypes.Giant)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomStar(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<SunQuality>() ;
				}
				else if (PlanetType == PlanetTypes.SuperGiant)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(GetRandomStar(gc), new Vector3(1,5,1) , Quaternion.identity);
					ChangeQuality = planetGraphic.GetComponent<SunQuality>() ;
				}
				else if (PlanetType == PlanetTypes.BlackHole)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.blackHole1, new Vector3(1,5,1) , Quaternion.identity);
				}
				else if (PlanetType == PlanetTypes.WhiteHole)
				{
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.whiteHole1, new Vector3(1,5,1) , Quaternion.identity);
				}
				else //add earthlike
				{
					// Any type not matched above falls back to the first earth-like prefab.
					planetGraphic = (GameObject)MonoBehaviour.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.earthlike[0], new Vector3(1,5,1) , Quaternion.identity);
				}
				hasAddedGraphic = true;
			}
		// Runs on the first call and whenever the global graphics level changes. Level 0 adds the
		// debug sphere, leaving level 0 destroys it, and any cached quality component receives the
		// new level.
		if (OldQuality != AppManager.GameOptions.GraphicsLevel)
		{
			if (OldQuality == 0 && displayDebug != null)
				MonoBehaviour.Destroy(displayDebug);
			OldQuality = AppManager.GameOptions.GraphicsLevel;
			if (AppManager.GameOptions.GraphicsLevel == 0)
			{
				if (displayDebug == null)
				{
					displayDebug = (GameObject)GameObject.Instantiate(((GameCanvasLink)gc).GameCanvasGUI.debugSphere1);
				}

				displayDebug.transform.localScale = new Vector3((float)Diameter, (float)Diameter, (float)Diameter);
			}
			if (ChangeQuality != null)
			{
				ChangeQuality.SetQualityLevel(AppManager.GameOptions.GraphicsLevel);
			}

		}

		// Exact double comparison, so any change in Diameter rescales the graphic, the debug
		// sphere and the particle sizes.
		if (OldDiameter != Diameter)
		{
			OldDiameter = Diameter;
			planetGraphic.transform.localScale = new Vector3(GraphicsScaleFactor * (float)Diameter, GraphicsScaleFactor * (float)Diameter, GraphicsScaleFactor * (float)Diameter);
			if (displayDebug != null)
			{
				displayDebug.transform.localScale = new Vector3((float)Diameter, (float)Diameter, (float)Diameter);
			}
			if (PlanetType == PlanetTypes.Wormhole)
			{
				// Only the first ParticleSystem found in the wormhole's hierarchy is sized. A
				// diameter of 4 gives a start size of 12.
				ParticleSystem[] parts = planetGraphic.GetComponentsInChildren<ParticleSystem>();
				ParticleSystem thePart = parts[0];
				thePart.startSize = (float)(3 * Diameter);
			}
			else if (PlanetType == PlanetTypes.Star ||
			           PlanetType == PlanetTypes.Giant ||
			           PlanetType == PlanetTypes.SuperGiant
			           )
			{

				// Each particle holder's start size is a fixed fraction of Diameter. At 20 the
				// large holder gets 3, the two medium ones 2 and the two small ones 0.6.
				SunQuality sunQuality =planetGraphic.GetComponent<SunQuality>();
				sunQuality.ParticleHolderLarge.particleSystem.startSize = (float)(0.15 * Diameter);
				sunQuality.ParticleHolderMed.particleSystem.startSize = (float)(0.10 * Diameter);
				sunQuality.ParticleHolderMedFlow.particleSystem.startSize = (float)(0.10 * Diameter);
				sunQuality.ParticleHolderSmall.particleSystem.startSize = (float)(0.03 * Diameter);
				sunQuality.ParticleHolderSmallFlow.particleSystem.startSize = (float)(0.03 * Diameter);

			}

		}
		//position
		planetGraphic.transform.position = new Vector3((float)X, (float)Y, (float)Z);
		// The debug sphere takes the same position so both objects stay aligned.
		if (displayDebug != null)
			displayDebug.transform.position = new Vector3((float)X, (float)Y, (float)Z);
		}
		/// <summary>
		/// Indices in the upper part of the star array can be chosen only on the one draw in ten
		/// that skips the halving.
		/// </summary>
		private GameObject GetRandomStar(GameCanvasBase gc)
		{
			int maxVariants = ((GameCanvasLink)gc).GameCanvasGUI.star.Length;
			// Nine times in ten the pool is halved. With 9 star prefabs, maxVariants is 9 and
			// usually drops to 4. Random.Range with ints excludes the upper bound, so that picks
			// an index from 0 to 3.
			if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.1f)
				maxVariants /= 2;


			int planetToUse = UnityEngine.Random.Range(0,maxVariants);
			return ((GameCanvasLink)gc).GameCanvasGUI.star[planetToUse];
		}
		
		/// <summary>
		/// Uniform pick over all earth-like prefabs. The integer Range excludes its upper bound, so
		/// the index stays inside the array.
		/// </summary>
		private GameObject GetRandomPlanet(GameCanvasBase gc)
		{
			int maxVariants = ((GameCanvasLink)gc).GameCanvasGUI.earthlike.Length;

			int planetToUse = UnityEngine.Random.Range(0,maxVariants);
			return ((GameCanvasLink)gc).GameCanvasGUI.earthlike[planetToUse];
		}

		/// <summary>
		/// The moon, asteroid and gas giant pickers use the same uniform pick over their own
		/// arrays.
		/// </summary>
		private GameObject GetRandomMoon(GameCanvasBase gc)
		{
			int maxVariants = ((GameCanvasLink)gc).GameCanvasGUI.moon.Length;
			int planetToUse = UnityEngine.Random.Range(0,maxVariants);
			return ((GameCanvasLink)gc).GameCanvasGUI.moon[planetToUse];
		}
		private GameObject GetRandomAsteroid(GameCanvasBase gc)
		{
			int maxVariants = ((GameCanvasLink)gc).GameCanvasGUI.asteroid.Length;
			int planetToUse = UnityEngine.Random.Range(0,maxVariants);
			return ((GameCanvasLink)gc).GameCanvasGUI.asteroid[planetToUse];
		}
		private GameObject GetRandomGasGiant(GameCanvasBase gc)
		{
			int maxVariants = ((GameCanvasLink)gc).GameCanvasGUI.gasGiant.Length;
			int planetToUse = UnityEngine.Random.Range(0,maxVariants);
			return ((GameCanvasLink)gc).GameCanvasGUI.gasGiant[planetToUse];
		}


	}
}
