/*
 * Holds the prefabs, meshes, audio clips and textures assigned to this Unity component, and the
 * model classes draw from them. Collectable, Field and Particle cast the GameCanvasBase they are
 * given to GameCanvasLink and read these public fields through GameCanvasGUI to pick what to
 * Instantiate. CreateGameCanvas wraps this component in that link type, which is also what
 * Game.StartNewGame takes. GetColourForPlayer is a static lookup from player id to colour, and
 * Start and Update do nothing.
 */
using UnityEngine;
using CylaTro;

namespace UnityGravityGE
{
    /// <summary>
    /// This class is the main canvas class... it will use particle system to all the graphics
    /// required to draw the models
    /// </summary>
	public class GameCanvas: MonoBehaviour
	{
		/// <summary>
		/// point lights...
		/// </summary>
		public GameObject planetLight = null;
		public GameObject shipLight = null;
		public GameObject cameraHolder = null;
		/// <summary>
		/// All the meshes required for the game...
		/// </summary>
		public GameObject[] earthlike = null;
		public GameObject[] moon = null;
		public GameObject[] gasGiant = null;
		public GameObject[] star = null;
		public GameObject[] asteroid = null;
		public Object ship1 = null;
		public Object ship2 = null;
		public Object ship3 = null;
		public Object ship4 = null;
		public GameObject[] turret = null;
		public GameObject[] cruiser = null;
		public GameObject[] tug = null;
		public GameObject[] cargo = null;
		/// <summary>
		/// Collectable.Display instantiates this for WeaponPack and for every collectable type
		/// other than Target.
		/// </summary>
		public GameObject collectable1 = null;
		/// <summary>
		/// Collectable.Display indexes this array with its SubType, so it needs an entry for each
		/// target sub type in play.
		/// </summary>
		public GameObject[] target = null;
		public GameObject powupShard = null;
		public Object wormhole1 = null;
		public Object whiteHole1 = null;
		public Object blackHole1 = null;
		public Object dwarf1 = null;
		public Object glowParticle1 = null;
		public Object glowBullet1 = null;
		public Object glowBullet2 = null;
		public Object glowBullet3 = null;
		public Object glowBullet4 = null;
		/// <summary>
		/// Field.Display uses this one prefab for every field type, and only black holes also get a
		/// random rotation and fading colour.
		/// </summary>
		public Object shockwave1 = null;
		public Object fireburst1 = null;
		public Object fireburst2 = null;
		public Object fireburst3 = null;
		public Object fireball = null;
		public Object flameThrust = null;
		public Object muzzleFlashBasic = null;
		public Object muzzleFlashMG = null;
		public Object gunBullet1 = null;
		public Object gunBullet2 = null;
		public Object gunBullet3 = null;
		public Object gunBullet4 = null;
		public Object bomb1 = null;
		public Object bomb2 = null;
		public Object bomb3 = null;
		public Object bomb4 = null;
		public GameObject rocket1 = null;
		public GameObject rocket2 = null;
		public GameObject rocket3 = null;
		public GameObject rocket4 = null;
		public Object smoke1 = null;
		public Object shield = null;
		public Object healFx = null;
		public Object hyperspaceFx = null;
		/// <summary>
		/// Particle.AddGraphic picks entry 0 to 3 by sparkle sub type and falls back to entry 0, so
		/// at least four entries are needed.
		/// </summary>
		public Object[] sparkleExplode = null;
		public Object debugSphere = null;
		/// <summary>
		/// Collectable creates this sphere at graphics level 0, and Field uses debugSphere2
		/// instead.
		/// </summary>
		public Object debugSphere1 = null;
		public Object debugSphere2 = null;

		/// <summary>
		/// Ids 0 to 3 get distinct colours and any other id gets white; for example id 2 gives
		/// green and id 7 gives white. Particle hard-codes the same mapping when tinting power-up
		/// shards.
		/// </summary>
		public static Color GetColourForPlayer(int id) {
			switch (id) {
				case (0):
					return Color.red;
				case (1):
					return Color.blue;
				case (2):
					return Color.green;
				case (3):
					return Color.yellow;
				default:
					return Color.white;
			}
		}
		public AudioClip[] mammothRoar;
		public AudioClip[] explosionSmallSfx;
		public AudioClip[] explosionMedSfx;
		public AudioClip[] explosionLargeSfx;
		public AudioClip[] novaSfx;
		public AudioClip mgSound = null;
		public AudioClip shotgunSound = null;
		public AudioClip pistolSound = null;
		public AudioClip rifleSound = null;
		public AudioClip bombLaunchSound = null;
		public AudioClip bombBleep = null;
		public Object aimBeam = null;
		public Object crossHair = null;
		public Object arrow = null;
		public GameObject shipBeam1 = null;
		public GameObject shipBeam1a = null;
		public GameObject shipBeam2= null;
		public GameObject shipBeam2a = null;
		public GameObject shipBeam3 = null;
		public GameObject shipBeam3a = null;
		public GameObject shipBeam4 = null;
		public GameObject shipBeam4a = null;
		public GameObject shipBeam5 = null;
		public GameObject shipBeam5a = null;
		public GameObject healthBar = null;
		public GameObject shotLine = null;
		public GameObject ghostShip = null;
		/// <summary>
		/// Particle indexes this by sub type only after checking the subtype is below Length, so a
		/// short array leaves the prefab's own texture in place.
		/// </summary>
		public Texture[] weaponTexture = null;
		public Texture[] weaponTextureInv = null;

		// Use this for initialization
		void Start() {
		}

		// Update is called once per frame
		void Update() {

		}

		/// <summary>
		/// Each call returns a new link around this same component, and the link's base is always
		/// built with the fixed 100 sizes.
		/// </summary>
		public GameCanvasLink CreateGameCanvas() {
			return new GameCanvasLink(this);
		}
    }
}
