/*
 * Simulation-only bullet whose factory overrides return Sim variants and whose Display and Clear
 * draw nothing. It records where it first leaves a sphere around LaunchingBody whose radius is the
 * target-to-launcher distance. It also records how old it is when it first bounces off TargetBody.
 */
namespace CylaTro
{
	public class BulletSim:BulletModel
	{
		private bool bounced=false;
		public CelestialObject TargetBody;
		public CelestialObject LaunchingBody;
		
		private double boundaryRadiusSquared;
		
		public double xBoundaryCross;
		public double yBoundaryCross;
		public double zBoundaryCross;
		public bool BeenOutsideBoundary=false;
		private bool calculatedBoundaryRadius=false;
		
		public double TimerForContact;

		public BulletSim()
		{
		}

		public override BulletModel CreateBullet(BulletTypes type)
		{
			return new BulletSim();
		}
		
		public override ParticleModel CreateParticle(CylaTro.ParticleModel.ParticleTypes type)
		{
			return new ParticleSim();
		}
		
		public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
		{
			return new CollectableSim(radius);
		}
		
		public override FieldModel CreateField(CylaTro.FieldModel.FieldTypes type)
		{
			return new FieldSim();
		}
		
		public void UpdateRecords()
		{
			// The radius is fixed on the first call that has a launcher, and TargetBody must also
			// be set by then. Squared distances are compared directly, so no square root is
			// needed: a target 10 units away gives 100, and a bullet at distance 11 (121) counts
			// as outside.
			if (!calculatedBoundaryRadius && LaunchingBody != null)
			{
				boundaryRadiusSquared = TargetBody.GetDistanceSquaredTo(LaunchingBody);
				calculatedBoundaryRadius=true;
			}
			if (!BeenOutsideBoundary && LaunchingBody != null)
			{
				double d = GetDistanceSquaredTo(LaunchingBody);
				if (d > boundaryRadiusSquared)
				{
					xBoundaryCross=X;
					yBoundaryCross=Y;
					zBoundaryCross=Z;
					BeenOutsideBoundary=true;
				}
			}
		}
		
		protected override void DoBounce(CelestialObject otherBody)
		{
			base.DoBounce(otherBody);
			// In BulletModel.CollideWith only grenades striking a body with the Kill response
			// reach DoBounce, so for other bullets TimerForContact stays 0.
			if (!bounced && otherBody == TargetBody)
			{
				TimerForContact = AgeOfObject;
				bounced = true;
			}
		}

		public override void Display(GameCanvasBase gc)
		{
		}

		public override void Clear(GameCanvasBase gc)
		{
		}
	}
}
