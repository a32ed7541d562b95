// Stand-in for two classes of Digital Ruby's particle asset (Pyro Particles), which is not part of this repository.
// Only the delegates in src/Pyro3D name them; nothing calls one.
namespace DigitalRuby.PyroParticles
{
	public class FireProjectileScript { }

	public class MeteorSwarmScript { }
}
