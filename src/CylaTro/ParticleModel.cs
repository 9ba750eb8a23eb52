 
/*
 * Abstract base for short-lived particles: the constructor makes each one a Debris body of radius
 * 0.5 and health 20, any detected collision kills it, and dying runs Explode, an empty virtual
 * hook, before Vanish removes it.
 */
namespace CylaTro
{
    public abstract class ParticleModel : CelestialObject
    {
        public enum ParticleTypes
        {
            Fireball,
            Debris,
            Blast,
            Spark,
            Smoke,
            Flame,
            Exhaust,
            GunFlash,
            Sparkle,
            PowupShard,
            FireBurst,
        }
        
        private ParticleTypes particleType = ParticleTypes.Debris;
        /// <summary>
        /// Held and returned only through its property; nothing in this class reads it.
        /// </summary>
        private int particleSubType;
 
        public ParticleModel()
        {
            base.Radius = 0.5;
            base.Health = 20.0;
            this.ParticleType = ParticleTypes.Debris;
        }
 
        public ParticleTypes ParticleType
        {
            get
            {
                return particleType;
            }
            set
            {
                particleType = value;
            }
        }
 
        public int ParticleSubType
        {
            get
            {
                return particleSubType;
            }
            set
            {
                particleSubType = value;
            }
        }
 
        /// <summary>
        /// The particle dies whatever the other body is; the other body is not changed here.
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
           if(IsCollidingWith(otherBody))
           {
                Die();
           }
        }
 
        public virtual void Explode()
        {
        }
 
        public override void Die()
        {
            Explode();
            Vanish();
        }
 
        public override string ToString()
        {
            return string.Format("[ParticleModel: ParticleType={0}]"
                , ParticleType) + "\r\n" + base.ToString();
        }
    }
}
