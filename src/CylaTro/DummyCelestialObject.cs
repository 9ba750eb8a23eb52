/*
 * Minimal celestial body that carries only a radius and, through the second constructor, a 3D flag
 * and a position. Everything else it overrides does nothing or returns null.
 */
namespace CylaTro
{
    /// <summary>
    /// For CollisionDetection testing
    /// </summary>
    public class DummyCelestialObject : CelestialObject
    {
        public DummyCelestialObject(double theRadius)
        {
            this.Radius = theRadius;
        }

        public DummyCelestialObject(bool isThis3d, double theRadius, double theX, double theY, double theZ) 
        {
            Is3D = isThis3d;

            this.Radius = theRadius;
            TeleportTo(theX, theY, theZ);
        }

        public override void Display(GameCanvasBase gc)
        {
        }

        public override void Clear(GameCanvasBase gc)
        {
        }

        /// <summary>
        /// Each factory returns null, so any code that spawns from this object has to handle a null
        /// result.
        /// </summary>
        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return null;
        }

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return null;
        }

        public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
        {
            return null;
        }

        public override FieldModel CreateField(FieldModel.FieldTypes type)
        {
            return null;
        }

        /// <summary>
        /// Die and CollideWith are empty, so collision checks can run against this object without
        /// changing it.
        /// </summary>
        public override void Die()
        {
        }

        public override void CollideWith(CelestialObject otherBody)
        {
        }
    }
}
