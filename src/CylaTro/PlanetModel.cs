/*
 * Abstract base for planets, stars and other large gravitational bodies whose behaviour depends on
 * PlanetType. Setting the type to Star arms a delayed death: Die then starts a collapse, and each
 * Age call shrinks the radius by a growing step until the radius is smaller than that step, when
 * the body explodes, releases its babies and vanishes; other types do those three things at once.
 * CollideWith picks a reaction from the pair of types: teleporting, absorbing, bouncing through
 * InelasticCollision or taking damage.
 */
using System.Collections.Generic;
 
namespace CylaTro
{
    public abstract class PlanetModel : CelestialObject
    {
        public enum PlanetTypes
        {
            Star,
            Moon,
            Asteroid,
            EarthLike,
            GasGiant,
            Giant,
            SuperGiant,
            BlackHole,
            WhiteDwarf,
            Wormhole,
            WhiteHole,
        }
        
        private PlanetTypes planetType;
        /// <summary>
        /// Set only by the PlanetType setter, and only to true.
        /// </summary>
        private bool collapseOnDeath = false;
        private bool isCollapsing = false;
        private double collapseSpeed;
        /// <summary>
        /// Added to collapseSpeed per unit of time passed to Age.
        /// </summary>
        private double collapseAcc = 0.01;
        private bool tempIsKill;
 
        public PlanetModel(double theRadius)
        {
            this.Radius = theRadius;
            base.isGravitational = true;
            // Scales the damage this body takes wherever callers multiply by ImpactDamageModifier,
            // as the default collision case below does.
            ImpactDamageModifier = 0.1;
        }
        
        public PlanetTypes PlanetType
        {
            get
            {
                return planetType;
            }
            set
            {
                planetType = value;
                if(planetType == PlanetTypes.Star)
                {
                    collapseOnDeath = true;
                }
            }
        }
        
        public bool IsCollapsing
        {
            get
            {
                return isCollapsing;
            }
        }
        
        
 
        private void StartCollapse()
        {
            isCollapsing = true;
        }
 
        /// <summary>
        /// collapseSpeed grows by collapseAcc·time each call and the radius drops by it. Example:
        /// radius 1 and time 1 per call give steps 0.01, 0.02, …; after 13 calls the radius is
        /// 0.09, and on call 14 it is below the step 0.14, so the body explodes and vanishes
        /// instead of shrinking.
        /// </summary>
        public override void Age(double time)
        {
            base.Age(time);
            if(isCollapsing)
            {
                collapseSpeed += (collapseAcc * time);
                if(Radius < collapseSpeed)
                {
                    Explode();
                    ReleaseBabies();
                    Vanish();
                }
                else
                {
                    Radius -= collapseSpeed;
                }
            }
        }
        
        public override void Die()
        {
            // Stars begin collapsing here and finish in Age; other types explode and vanish at
            // once.
            if (collapseOnDeath)
            {
                StartCollapse();
            }
            else
            {
                Explode();
                ReleaseBabies();
                Vanish();
            }
        }
        
        /// <summary>
        /// Adds the shockwave objects from ExplosionHelper to SpawnList instead of returning them.
        /// </summary>
        public virtual void Explode()
        {
            List<CelestialObject> bodies = ExplosionHelper.GetExplosionObjects(this
                            , ExplosionHelper.ExplosionType.Shockwave
                            , 10 , 10 , 12);
            foreach(CelestialObject body in bodies)
            {
                SpawnList.Add(body);
            }
        }
        
        /// <summary>
        /// Star, Giant and SuperGiant count as stars; IsLightSource is the same test.
        /// </summary>
        public bool IsStar()
        {
            return (PlanetType == PlanetTypes.Star)   || (PlanetType == PlanetTypes.Giant)
                || (PlanetType == PlanetTypes.SuperGiant);
        }
        
        public bool IsAsteroid()
        {
            return (PlanetType == PlanetTypes.Asteroid);
        }
        
        public bool IsPlanet()
        {
            return  (PlanetType == PlanetTypes.EarthLike) || (PlanetType == PlanetTypes.Moon)
                   || (PlanetType == PlanetTypes.GasGiant);
        }
        
        /// <summary>
        /// True for the types outside planet, asteroid and star: BlackHole, WhiteDwarf, Wormhole
        /// and WhiteHole.
        /// </summary>
        public bool IsSpecial()
        {
            return !IsPlanet() && !IsAsteroid() && !IsStar();
        }
        
        public bool IsLightSource()
        {
            return IsStar();
        }
        
        /// <summary>
        /// Solid types are EarthLike, Moon and Asteroid; GasGiant counts as a planet but not as
        /// solid.
        /// </summary>
        public bool IsSolid()
        {
            return (PlanetType == PlanetTypes.EarthLike) || (PlanetType == PlanetTypes.Moon)
                   || (PlanetType == PlanetTypes.Asteroid);
        }
        
        /// <summary>
        /// Only collectables and other planets get a reaction; other body types are ignored. Branch
        /// order sets precedence: wormholes first, then black holes, white dwarfs, stars and gas
        /// giants, then a plain bounce with damage.
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
            if(IsCollidingWith(otherBody))
            {
                double temp = 0;
                if(otherBody is CollectableModel)
                {
                    if(planetType == PlanetTypes.Wormhole)
                    {
                        otherBody.TeleportToTeleportTarget(TeleportTarget);
                    }
                    else
                    {
                        // Collectables bounce with R=0.96, losing some speed relative to the
                        // centre of mass, and take 35 times their own ImpactDamageModifier.
                        InelasticCollision(otherBody , 0.96 , 1 , 1 , out temp);
                        otherBody.Damage(otherBody.ImpactDamageModifier * 35 , this , out tempIsKill);
                    }
                }
                else if(otherBody is PlanetModel)
                {
                    if(planetType == PlanetTypes.Wormhole && ((PlanetModel)otherBody).PlanetType == PlanetTypes.Wormhole)
                    {
                        InelasticCollision(otherBody , 1 , 1.2 , 1.2 , out temp);
                    }
                    else if(planetType == PlanetTypes.Wormhole)
                    {    
                        // The larger wormhole sends the other body to its TeleportTarget; one no
                        // larger than the other body just bounces.
                        if(Radius > otherBody.Radius)
                        {
                            otherBody.TeleportToTeleportTarget(TeleportTarget);
                        }
                        else
                        {
                            InelasticCollision(otherBody , 1 , 1.1 , 1.1 , out temp);
                        }
                    }
                    else if(((PlanetModel)otherBody).PlanetType == PlanetTypes.Wormhole)
                    {
                        if(otherBody.Radius > Radius)
                        {
                           TeleportToTeleportTarget(otherBody.TeleportTarget);
                        }
                        else
                        {
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                        }
                    }
                    else if(planetType == PlanetTypes.BlackHole && ((PlanetModel)otherBody).PlanetType == PlanetTypes.BlackHole)
                    {
                        // Strict comparison: with equal masses the other body absorbs this one.
                        if(Mass > otherBody.Mass)
                        {
                            Absorb(otherBody);
                        }
                        else
                        {
                            otherBody.Absorb(this);
                        }
                    }
                    else if(planetType == PlanetTypes.BlackHole)
                    {
                        Absorb(otherBody);
                    }
                    else if(((PlanetModel)otherBody).PlanetType == PlanetTypes.BlackHole)
                    {
                        otherBody.Absorb(this);
                    }
                    else if(planetType == PlanetTypes.WhiteDwarf)
                    {
                        // A white dwarf destroys solid bodies after the bounce and absorbs every
                        // other type that reaches here, including another white dwarf.
                        if(((PlanetModel)otherBody).IsSolid())
                        {
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                            otherBody.Die();
                        }
                        else
                        {
                            Absorb(otherBody);
                        }
                    }
                    else if(((PlanetModel)otherBody).PlanetType == PlanetTypes.WhiteDwarf)
                    {
                        if(IsSolid())
                        {
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                            Die();
                        }
                        else
                        {
                            otherBody.Absorb(this);
                        }
                    }
                    else if(IsStar())
                    {
                        if (((PlanetModel)otherBody).IsStar())
                        {
                            if(Mass > otherBody.Mass)
                            {
                                Absorb(otherBody);
                            }
                            else
                            {
                                otherBody.Absorb(this);
                            }
                        }
                        else if(((PlanetModel)otherBody).PlanetType == PlanetTypes.GasGiant)
                        {
                            // As on the gas giant's side below, the heavier body absorbs the other.
                            if(Mass >= otherBody.Mass)
                            {
                                Absorb(otherBody);
                            }
                            else
                            {
                                otherBody.Absorb(this);
                            }
                        }
                        else if(((PlanetModel)otherBody).IsSolid())
                        {
                            // Solid bodies bounce off a star and then die; the last else only
                            // leaves a WhiteHole, which just bounces.
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                            otherBody.Die();
                        }
                        else
                        {
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                        }
                    }
                    else if(((PlanetModel)otherBody).IsStar())
                    {
                        // On a mass tie the else branch lets the star absorb, matching the >= on
                        // the star's side above.
                        if(PlanetType == PlanetTypes.GasGiant)
                        {
                            if(Mass > otherBody.Mass)
                            {
                                Absorb(otherBody);
                            }
                            else
                            {
                                otherBody.Absorb(this);
                            }
                        }
                        else if(IsSolid())
                        {
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                            Die();
                        }
                        else
                        {
                            InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                        }
                    }
                    else if(PlanetType == PlanetTypes.GasGiant)
                    {
                        // Gas giants merge by mass; a solid body takes a flat 0.1 damage with no
                        // bounce, and a WhiteHole gets no reaction.
                        if(((PlanetModel)otherBody).PlanetType == PlanetTypes.GasGiant)
                        {
                            if(Mass > otherBody.Mass)
                            {
                                Absorb(otherBody);
                            }
                            else
                            {
                                otherBody.Absorb(this);
                            }
                        }
                        else if(((PlanetModel)otherBody).IsSolid())
                        {
                            ((PlanetModel)otherBody).Damage(0.1 , this , out tempIsKill);
                        }
                        else
                        {
                            //no reaction
                        }
                    }
                    else if(((PlanetModel)otherBody).PlanetType == PlanetTypes.GasGiant)
                    {
                        if(IsSolid())
                        {
                            Damage(0.1 , otherBody , out tempIsKill);
                        }
                        else
                        {
                            //noreaction
                        }
                    }
                    else
                    {
                        // Only solid bodies and white holes reach here: both bounce with R=1 and
                        // each takes 5 times its ImpactDamageModifier, 0.5 at the constructor's
                        // 0.1.
                        InelasticCollision(otherBody , 1 , 1 , 1 , out temp);
                        Damage(ImpactDamageModifier * 5 , otherBody , out tempIsKill);
                        otherBody.Damage(otherBody.ImpactDamageModifier * 5 , this , out tempIsKill);
                    }
                }
            }
        }
 
        public override string ToString()
        {
            return string.Format("[PlanetModel: PlanetType={0}]"
                , PlanetType) + "\r\n" + base.ToString();
        }        
    }
}
