/*
 * Abstract trigger base: subclasses supply trigger(), and createTrigger either moves the object or
 * also stretches its height to span min..max.
 */
using UnityEngine;

public abstract class BaseTrigger : MonoBehaviour
{
	public CT_Game ct_game;
	public bool isUse = true;
	
	public abstract void trigger ();
	public void createTrigger (Vector3 triggerTransformPos)
	{
		this.transform.position = triggerTransformPos;
	}
	
	public void createTrigger (Vector3 triggerTransformPos, float min, float max)
	{
		this.transform.localScale = new Vector3 (this.transform.lossyScale.x, max - min, this.transform.lossyScale.z);
		// For example, min 2 and max 6 give a height of 4 and raise the centre by 4.
		transform.position = triggerTransformPos + new Vector3 (0, (max + min) / 2, 0);
	}
	
	public void destroyTrigger ()
	{
		isUse = false;
	}
}
