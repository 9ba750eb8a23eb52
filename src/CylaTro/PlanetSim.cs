 
/*
 * Planet without drawing: Display and Clear do nothing, and the factory methods return new
 * BulletSim, ParticleSim, CollectableSim and FieldSim objects whatever type is asked for.
 */
namespace CylaTro
{
    public class PlanetSim : PlanetModel
    {
        public PlanetSim(double theRadius)
            : base(theRadius)
        {
        }
 
        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return new BulletSim();
        }
 
        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return new ParticleSim();
        }
 
        public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
        {
            // Only the radius reaches CollectableSim; the requested collectable type is not passed
            // on.
            return new CollectableSim(radius);
        }
 
        public override FieldModel CreateField(FieldModel.FieldTypes type)
        {
            return new FieldSim();
        }
         
        public override void Display(GameCanvasBase gc)
        {
        }
 
        public override void Clear(GameCanvasBase gc)
        {
        }
    }
}
