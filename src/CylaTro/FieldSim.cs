/*
 * Field with no drawing whose factory methods ignore the requested type and always return the Sim
 * variant, so everything it spawns also skips display.
 */
namespace CylaTro {
	public class FieldSim : FieldModel {
		public FieldSim() {
			
		}

        public override BulletModel CreateBullet(BulletModel.BulletTypes type) {
            return new BulletSim();
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type) {
            return new ParticleSim();
        }

        public override CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type) {
            return new CollectableSim(radius);
        }

        public override FieldModel CreateField(FieldModel.FieldTypes type) {
            return new FieldSim();
        }

        public override void Display(GameCanvasBase gc) {
        }

        public override void Clear(GameCanvasBase gc) {
        }
    }
}
