using UnityEngine;

/// <summary>
/// A firework launcher at the finish.
/// </summary>
public class OverParticle : MonoBehaviour {
	public ParticleSystem myParticleSystem;
	public ParticleSystem spark;
}
