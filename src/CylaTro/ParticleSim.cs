 
/*
 * Particle with no drawing and no factory support: every Create method returns null, and Display
 * and Clear do nothing.
 */
namespace CylaTro
{
    public class ParticleSim : ParticleModel
    {
        public ParticleSim()
            : base()
        {
        }
 
        /// <summary>
        /// Callers get null from each of these factories and must handle it.
        /// </summary>
        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return null;
        }
 
        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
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
         
        public override void Display(GameCanvasBase gc)
        {
        }
 
        public override void Clear(GameCanvasBase gc)
        {
        }
    }
}
