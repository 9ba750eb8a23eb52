/*
 * Models a pickup object in the simulation that carries a list of actions as its payload and hands
 * them to a player before it disappears. A pickup is used up either through CollideWith, when it
 * overlaps a body owned by a player, or through CollectedBy. CollectedBy also adds one shard
 * particle per payload entry and one sparkle to SpawnList. Both paths end in Die, which runs the
 * Explode hook and then Vanish.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    public abstract class CollectableModel : CelestialObject
    {
        public enum CollectableTypes
        {
            WeaponPack,
            Health,
            Target
        }

        public List<TurnData.Actions> Payload = new List<TurnData.Actions>();

        public CollectableTypes CollectableType;
        public int SubType;

        public double maxInertialFactor = 0.1;
        public double maxInertialFactorDelta = 0.01;

        public int Id;
        /// <summary>
        /// Shared across every collectable. Each constructor takes the current value and increments
        /// it, so ids count up from 1 in creation order unless something else changes this public
        /// counter.
        /// </summary>
        public static int IdCounter = 1;
        private double shardSpeed = 5;

        public CollectableModel(double radius)
        {
            Radius = radius;
            Id = CollectableModel.IdCounter++;
            Mass = 0.2;
            InertialMassFactor = 0.2;
            DamageFactor = 1;
        }

        public override void Die()
        {
            Explode();
            Vanish();
        }

        public virtual void Explode()
        {
        }


        public override void CollideWith(CelestialObject otherBody)
        {
            if (this.IsCollidingWith(otherBody))
            {
                // A body with no owning player still destroys the collectable, and in that case
                // the payload goes to nobody.
                if (otherBody.OwningPlayer != null)
                {
                    otherBody.OwningPlayer.ReceiveWeapons(Payload);
                }
                Die();
            }
        }

        public override void Age(double time)
        {
            base.Age(time);
        }

        public void CollectedBy(Player player)
        {
            player.WeaponsAvailable.ReceiveWeapons(Payload);

            var angularDistr = GeomHelper.GetUnevenDistributionOfAngles(Payload.Count);
            var angularDistr2 = GeomHelper.GetUnevenDistributionOfAngles(Payload.Count);
            int n = 0;
            foreach (var pack in Payload)
            {
                ParticleModel shard = CreateParticle(ParticleModel.ParticleTypes.PowupShard);
                shard.ParticleType = ParticleModel.ParticleTypes.PowupShard;
                shard.ParticleSubType = (int)pack;
                shard.OwningPlayer = player;
                shard.TeleportTo(this);
                shard.Radius = 5;
                shard.InertialMassFactor = 15;
                shard.Is3D = true;
                shard.LifetimeLeft = Randomizer.LinearRangeDouble(30, 45);
                double angleAttack = Randomizer.DoubleRangeWeighted(-Math.PI / 2, Math.PI / 2, 0, 3);
                // Places the shard just outside the collectable's surface. With a collectable
                // radius of 10 and the shard radius of 5 set above, the distance is 10 + 5 × 1.1 =
                // 15.5.
                shard.TeleportRadially(angularDistr[n], angleAttack, Radius + shard.Radius * 1.1);
                shard.SetVelocityRadial(angularDistr[n], angleAttack,
                    Randomizer.LinearDouble(shardSpeed, shardSpeed * 0.2));
                SpawnList.Add(shard);
                ++n;
            }

            ParticleModel sparkle = CreateParticle(ParticleModel.ParticleTypes.Sparkle);
            sparkle.TeleportTo(this);
            sparkle.LifetimeLeft = 100;
            sparkle.Is3D = true;
            sparkle.Radius = this.Radius;
            sparkle.ParticleSubType = player.Id;

            SpawnList.Add(sparkle);

            // Die is called last, after the shards and the sparkle have already been positioned
            // from this object.
            Die();
        }
    }
}
