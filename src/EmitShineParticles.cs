/*
 * Plays the ParticleSystem on the same object, which Scene adds beside it.
 */
using UnityEngine;

public class EmitShineParticles : Singleton<EmitShineParticles> {

	public void EmitTheParticles() {
		GetComponent<ParticleSystem>().Play();
	}
}
