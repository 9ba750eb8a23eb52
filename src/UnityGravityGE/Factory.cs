using CylaTro;

namespace UnityGravityGE {
	/// <summary>
	/// Represents a factory for creating model classes to represent the game
	/// The model classes also implement the visualisation code.
	/// </summary>
	public static class Factory {
		/// <summary>
		/// Creates the model for a planet as shown here..
		/// </summary>
		/// <param name="type">the type of planet to create</param>
		/// <returns>a planet</returns>
		static public PlanetModel CreatePlanet(PlanetModel.PlanetTypes type, double radius) {
			// The planet type is ignored; every planet is built the same way, from its radius
			// alone.
			return (new Planet(radius));
		}

		/// <summary>
		/// Creates the model for a spaceship as shown here..
		/// </summary>
		/// <param name="type">the type of ship to create</param>
		/// <returns>a ship</returns>
		public static ShipModel CreateShip(double radius, Player owningPlayer, ShipModel.ShipTypes type) {
			// Each branch builds the same Ship, and the type is passed on, so the Ship itself must
			// vary by type.
			switch (type) {
				case ShipModel.ShipTypes.Saucer:
					return new Ship(radius, owningPlayer, type);
				case ShipModel.ShipTypes.Turret:
					return new Ship(radius, owningPlayer, type);
				default:
					return new Ship(radius, owningPlayer, type);
			}
		}

		/// <summary>
		/// Creates the model for a bullet as shown here (uses factories to do so)..
		/// </summary>
		/// <param name="type">the type of bullet to create</param>
		/// <returns>a shell for a cannon</returns>
		public static BulletModel CreateBullet(BulletModel.BulletTypes type) {
			// Every bullet type currently maps to the same visual Bullet class.
			switch (type) {
				case BulletModel.BulletTypes.CannonShell:
					return new Bullet();
				case BulletModel.BulletTypes.Bullet:
					return new Bullet();
				case BulletModel.BulletTypes.Rocket:
					return new Bullet();
				case BulletModel.BulletTypes.Grenade:
					return new Bullet();
				case BulletModel.BulletTypes.GrenadeFragment:
					return new Bullet();
				default:
					return new Bullet();
			}
		}

		/// <summary>
		/// Creates the model for a particle as shown here (uses factories to do so)..
		/// </summary>
		/// <param name="type">the type of  particle to create</param>
		/// <returns>a particle</returns>
		public static ParticleModel CreateParticle(ParticleModel.ParticleTypes type) {
			switch (type) {
				case ParticleModel.ParticleTypes.Blast:
					return new Particle();
				case ParticleModel.ParticleTypes.Fireball:
					return new Particle();
				case ParticleModel.ParticleTypes.Debris:
					return new Particle();
				case ParticleModel.ParticleTypes.Sparkle:
					// Only Sparkle sets its type here; the other branches leave ParticleType at
					// whatever Particle sets by default.
					return new Particle() { ParticleType = ParticleModel.ParticleTypes.Sparkle };
				default:
					return new Particle();
			}
		}

		/// <summary>
		/// Creates the model for a Field as shown here (uses factories to do so)..
		/// </summary>
		/// <param name="type">the type of field to create</param>
		/// <returns>a field</returns>
		public static FieldModel CreateField(FieldModel.FieldTypes type) {
			switch (type) {
				case FieldModel.FieldTypes.BlackHole:
					return new Field();
				default:
					return new Field();
			}
		}

		/// <summary>
		/// Creates the model for a Collectable as shown here (uses factories to do so)..
		/// </summary>
		/// <param name="type">the type of collectable to create</param>
		/// <returns>a collectable, or null for an unknown type</returns>
		public static CollectableModel CreateCollectable(CollectableModel.CollectableTypes type, double radius) {
			// Returns null for any type other than WeaponPack or Target, so callers must check
			// before using the result.
			switch (type) {
				case CollectableModel.CollectableTypes.WeaponPack:
					return new Collectable(radius);
				case CollectableModel.CollectableTypes.Target:
                    return new Collectable(radius);
				default:
					return null;

			}
		}
	}
}
