using UnityEngine;

/// <summary>
/// Weather that follows startTransform at an offset once started.
/// </summary>
public abstract class BaseParticle : MonoBehaviour {
	public bool isStart;
	public Transform startTransform;

	public abstract void start ();

	public abstract void end ();
}
