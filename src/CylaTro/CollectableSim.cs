/*
 * Concrete collectable used on the simulation side. Every factory override ignores its type
 * argument and returns a bare Sim object, and Display and Clear do nothing, so instances run game
 * logic without drawing anything.
 */
namespace CylaTro
{
    public class CollectableSim : CollectableModel
    {
        public CollectableSim(double theRadius)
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
            // The type argument is dropped, so the new collectable gets only the radius passed in
            // plus the base constructor's defaults.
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
