/*
 * Unity-side star system built on StarSystemModel. Display switches the planet light before
 * handing over to the base drawing. Clear asks each planet, ship, particle, field, bullet and
 * collectable in the system to clear itself from the canvas. The Create overrides pass object
 * construction to Factory. Display casts its canvas to GameCanvasLink, so callers must pass that
 * type.
 */
using CylaTro;

namespace UnityGravityGE
{
    public class StarSystem : StarSystemModel
    {
        public StarSystem() : base() { }

        public override void Display(GameCanvasBase gc)
        {
            // The light is on for globally lit systems and for graphics levels 1 and below, which
            // includes the low levels that use a solid background in UnityGameManager.
            if (this.IsGlobalyLit || AppManager.GameOptions.GraphicsLevel <= 1 )
            {
                ((GameCanvasLink)gc).GameCanvasGUI.planetLight.active = true;
            }
            else
            {
                ((GameCanvasLink)gc).GameCanvasGUI.planetLight.active = false;
            }

            // The light state is set before the base model draws.
            base.Display(gc);
        }

        /// <summary>
        /// This clears only the six collections below.
        /// </summary>
        public override void Clear(GameCanvasBase gc)
        {
            foreach (Planet p in Planets)
            {
                p.Clear(gc);
            }
            foreach (Ship s in Ships)
            {
                s.Clear(gc);
            }
            foreach (Particle p in Particles)
            {
                p.Clear(gc);
            }
            foreach (Field f in Fields)
            {
                f.Clear(gc);
            }
            foreach (Bullet b in Bullets)
            {
                b.Clear(gc);
            }
            foreach (Collectable c in Collectables)
            {
                c.Clear(gc);
            }
        }

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return Factory.CreateBullet(type);
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return Factory.CreateParticle(type);
        }

        public override ShipModel CreateShip(double radius, Player owningPlayer,
            ShipModel.ShipTypes type)
        {
            return Factory.CreateShip(radius, owningPlayer, type);
        }

        public override PlanetModel CreatePlanet(double radius, PlanetModel.PlanetTypes type)
        {
            // Factory takes the type first and the radius second, the reverse of this method's
            // parameters.
            return Factory.CreatePlanet(type, radius);
        }

        public override CollectableModel CreateCollectable(double radius,
            CollectableModel.CollectableTypes typeToMake)
        {
            return Factory.CreateCollectable(typeToMake, radius);
        }

        public override FieldModel CreateField(double radius, FieldModel.FieldTypes typeToMake)
        {
            // The radius is not passed on; the factory receives only the field type.
            return Factory.CreateField(typeToMake);
        }
    }
}
