


/*
 * Builds a copy of a star system model whose planets and ships are the Sim variants and are never
 * drawn. The constructor copies the system's size, boundary radius and 3D flag. It then rebuilds
 * each planet and ship through the overridden factory methods, so every copy is made by this
 * class. Planet masses are copied with a random error scaled by errorInCopy. Each copied ship gets
 * half the source ship's radius, and every copy gets a fixed health of 1e9. Clear and Display have
 * empty bodies, and each factory method ignores its type argument.
 */
using System;






using System.Linq;






namespace CylaTro



{
    public class StarSystemSim : StarSystemModel



    {



        public StarSystemSim(StarSystemModel model, double errorInCopy)



        {



            this._systemHeight = model.SystemHeight;



            this._systemWidth = model.SystemWidth;



            this._systemHeight = model.SystemHeight;



            this.SystemBoundaryRadius = model.SystemBoundaryRadius;



            this.Is3D = model.Is3D;



            // Each planet is created with the source radius and then has its position, motion,
            // type and flags copied from the source planet, so only its mass differs.
            foreach (PlanetModel planet in model.Planets)



            {



                PlanetModel pm = this.CreatePlanet(planet.Radius, planet.PlanetType);



                // A coin flip decides whether the copied mass is drawn at or below the true mass,
                // or at or above it.
                bool scaleMassDown = Randomizer.Bool();



                if (scaleMassDown)



                {



                    // The Max keeps the copied mass at no less than a tenth of the true mass,
                    // whatever the draw returns. For example, with errorInCopy 0.2 the draw is
                    // given the bounds 0.8 and 1.
                    pm.Mass = Math.Max(0.1 * planet.Mass, planet.Mass * Randomizer.DoubleRangeWeighted(1 - errorInCopy, 1, errorInCopy * 0.5, 2));



                }



                else



                {



                    // With errorInCopy 0.1, the draw is given the bounds 0 and 0.2. If it stays
                    // inside them, a true mass of 50 is copied as a value from 50 to 60.
                    pm.Mass = planet.Mass * (1d + Randomizer.DoubleRangeWeighted(0.0, 2d * errorInCopy, errorInCopy * 1, 2));



                }



                pm.TeleportTo(planet);



                pm.Radius = planet.Radius;



                pm.PlanetType = planet.PlanetType;



                pm.InertialMassFactor = planet.InertialMassFactor;



                pm.DamageFactor = planet.DamageFactor;



                pm.DeltaX = planet.DeltaX;



                pm.DeltaY = planet.DeltaY;



                pm.DeltaZ = planet.DeltaZ;



                pm.Is2D = planet.Is2D;



                // Health is set to 1e9 whatever the source object's health is.
                pm.Health = 1e9;



                this.Planets.Add(pm);



            }



            foreach (ShipModel ship in model.Ships)



            {



                // Ships are created with the full source radius, but the radius is overwritten
                // with half of it a few lines below.
                ShipModel sm = this.CreateShip(ship.Radius, ship.OwningPlayer, ship.ShipType);



                // The copy keeps the source ship's Id and firing solution, so a sim ship can be
                // matched back to the real ship it was copied from.
                sm.Id = ship.Id;



                sm.Mass = ship.Mass;



                sm.TeleportTo(ship);



                // For example, a source ship of radius 4 gives a copy of radius 2.
                sm.Radius = 0.5d * ship.Radius;



                sm.InertialMassFactor = ship.InertialMassFactor;



                sm.DamageFactor = ship.DamageFactor;



                sm.DisplayName = ship.DisplayName;



                sm.CurrentFiringSolution = ship.CurrentFiringSolution;



                sm.DeltaX = ship.DeltaX;



                sm.DeltaY = ship.DeltaY;



                sm.DeltaZ = ship.DeltaZ;



                sm.Is2D = ship.Is2D;



                sm.Health = 1e9;



                this.Ships.Add(sm);



            }



        }







        public override void Clear(GameCanvasBase gc)



        {



        }







        /// <summary>
        /// Every factory override returns a plain Sim object and ignores its type argument, so all
        /// bullet, particle, field, planet and collectable types come out the same here.
        /// </summary>
        public override BulletModel CreateBullet(BulletModel.BulletTypes bulletType)



        {



            return new BulletSim();



        }







        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes particleType)



        {



            return new ParticleSim();



        }







        public override PlanetModel CreatePlanet(double radius, PlanetModel.PlanetTypes typeToMake)



        {



            return new PlanetSim(radius);



        }







        public override ShipModel CreateShip(double radius, Player owningPlayer, ShipModel.ShipTypes type)



        {



            return new ShipSim(radius, owningPlayer, type);



        }







        public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes typeToMake)



        {



            return new CollectableSim(radius);



        }







        public override FieldModel CreateField(double radius, FieldModel.FieldTypes typeToMake)



        {



            return new FieldSim();



        }







        /// <summary>
        /// Like Clear, this does nothing, so the sim copy draws nothing on the canvas.
        /// </summary>
        public override void Display(GameCanvasBase gameCanvas)



        {



        }



    }



}
