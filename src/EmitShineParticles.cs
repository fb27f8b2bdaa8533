using UnityEngine;

/// <summary>
/// Plays the shine when a step is done on this object's ParticleSystem.
/// </summary>
public class EmitShineParticles : Singleton<EmitShineParticles>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
