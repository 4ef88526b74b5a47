using UnityEngine;

/// <summary>
/// The rider; root is the skeleton's root.
/// </summary>
public class Biker : MonoBehaviour {
	public Transform root;

	public void stop () {
		if (animation != null) {
			animation.Stop ();
		}
	}
}
