/*
 * reset ends each weather system held in the array.
 */
using UnityEngine;

public class CT_Particle : MonoBehaviour {
	public BaseParticle[] weather;

	/// <summary>The weather ends.</summary>
	public void reset () {
		foreach (BaseParticle particle in weather) {
			particle.end ();
		}
	}
}
