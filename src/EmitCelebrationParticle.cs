using UnityEngine;

/// <summary>
/// Plays the celebration on the final screen on this object's ParticleSystem.
/// </summary>
public class EmitCelebrationParticle : Singleton<EmitCelebrationParticle>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
