/*
 * Ship variant whose factory overrides build simulation-side bullets, particles, collectables and
 * fields, ignoring the requested kind, while drawing, shield and heal-effect hooks are left empty
 * so nothing is shown.
 */
using UnityEngine;

namespace CylaTro
{
	public class ShipSim : ShipModel
	{
		//------------CONSTRUCTOR--------------//
		public
		ShipSim(double theRadius, Player owningPlayer, ShipTypes type) : base(theRadius, owningPlayer, type)
		{
		}
		
		//methods with return types
		public override BulletModel CreateBullet(BulletModel.BulletTypes type)
		{
			// Every bullet type yields the same BulletSim.
			return new BulletSim();
		}
		
		public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
		{
			return new ParticleSim();
		}
		
		public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type)
		{
			// Only the radius reaches the collectable; its type is dropped.
			return new CollectableSim(radius);
       	}
	
		public override FieldModel CreateField(FieldModel.FieldTypes type)
		{
			return new FieldSim();
		}
		
		//-----Do nothing implements-------//
		public override void Display(GameCanvasBase gc)
		{
		}

		/// <summary>
		/// Nothing is drawn, so there is nothing to clear.
		/// </summary>
		public override void Clear(GameCanvasBase gc)
		{
		}
	   
		public override void DisplayFiringSolution(GameCanvasBase targetDisplay)
		{
		}
	
		/// <summary>
		/// Shield and heal toggles here change no visuals.
		/// </summary>
		public override void TurnShieldOff()
		{
		}
	
		public override void TurnShieldOn()
		{
		}
	
		public override void TurnHealFxOff()
		{
		}
	
		public override void TurnHealFxOn()
		{
		}
	}
}
