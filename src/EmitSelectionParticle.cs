using UnityEngine;

/// <summary>
/// Plays the burst when a girl is picked on this object's ParticleSystem.
/// </summary>
public class EmitSelectionParticle : Singleton<EmitSelectionParticle>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
