using UnityEngine;

/// <summary>
/// A teaching trigger at a checkpoint: the bike entering it shows the hint for its control.
/// </summary>
public class BrakeTrigger : BaseTrigger {
	public Transform checkPointTransform;
	public string hint = "brake";

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) trigger ();
	}

	public override void trigger () {
		ct_game.controler.teachUI.display (hint);
	}
}
