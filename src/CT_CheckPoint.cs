/*
 * Holds a level's checkpoint transforms and builds the triggers that hang under each one. Callers
 * fill checkPointList, sortCheckPoint orders it by z, and compareCheckPoint returns a checkpoint's
 * place in that order. Each create method clones a trigger prefab under the checkpoint, adds the
 * matching BaseTrigger subclass, sizes it, and hands it the game and the checkpoint. createTrigger
 * also turns the display object into a traffic light. Every call overwrites the matching field, so
 * each field holds only the latest trigger of its kind.
 */
using UnityEngine;
using System.Collections;

public class CT_CheckPoint : MonoBehaviour
{
	public CheckPointTrigger checkPointTrigger;
	public BrakeTrigger brakeTrigger;
	public NitroTrigger nitroTrigger;
	public TitlTrigger titlTrigger;
	public HandleTrigger handleTrigger;
	public Controler controler;
	public GameObject directiveObj;
	public ArrayList checkPointList=new ArrayList ();
	
	public void reset ()
	{
		checkPointList.Clear ();
	}
	
	public void sortCheckPoint ()
	{
		if (checkPointList.Count == 0) {
			return;	
		} 
		// The cast needs every element to be a Transform; any other element makes ToArray throw.
		Transform[] array = (Transform[])checkPointList.ToArray (typeof(Transform));
		int i = 0;
		int j = 0;
		// Bubble sort by ascending z. Equal z values are still swapped, so their earlier order is
		// not kept.
		for(i = array.Length - 1; i > 0; i --) {
			for(j = 0; j < i; j ++) {
				if(array[j].position.z >= array[j + 1].position.z) {
					Transform tmp = array[j];
					array[j] = array[j + 1];
					array[j + 1] = tmp;
				}
			}
		}
		
		checkPointList.Clear ();
		for(i = 0; i < array.Length; i ++) {
			checkPointList.Add(array[i]);
		}
	}
	
	public void createBrakeTrigger (GameObject trigger, Transform checkPointTransform)
	{
		GameObject brakeObj=GameObject.Instantiate (trigger) as GameObject;
		brakeObj.name = "brake_trigger";
		brakeObj.transform.parent = checkPointTransform;
		
		brakeTrigger = brakeObj.AddComponent <BrakeTrigger> ();
		// The -100..100 span makes the box 200 units tall, centred on the checkpoint; the handle,
		// titl and nitro triggers below use the same span.
		brakeTrigger.createTrigger (checkPointTransform.position, -100, 100);
		brakeTrigger.ct_game = controler.ct_game;
		brakeTrigger.checkPointTransform = checkPointTransform;
	}
	
	public void createHandleTrigger (GameObject trigger, Transform checkPointTransform)
	{
		GameObject handleObj=GameObject.Instantiate (trigger) as GameObject;
		handleObj.name="handle_trigger";
		handleObj.transform.parent = checkPointTransform;
		
		handleTrigger = handleObj.AddComponent <HandleTrigger> ();
		handleTrigger.createTrigger (checkPointTransform.position, -100, 100);
		handleTrigger.ct_game=controler.ct_game;
		handleTrigger.checkPointTransform=checkPointTransform;
	}
	
	public void createTitlTrigger (GameObject trigger, Transform checkPointTransform)
	{
		GameObject titlObj=GameObject.Instantiate (trigger) as GameObject;
		titlObj.name="titl_trigger";
		titlObj.transform.parent = checkPointTransform;
		
		titlTrigger = titlObj.AddComponent <TitlTrigger> ();
		titlTrigger.createTrigger (checkPointTransform.position, -100, 100);
		titlTrigger.ct_game = controler.ct_game;
		titlTrigger.checkPointTransform = checkPointTransform;
	}
	
	public void createNitroTrigger (GameObject trigger, Transform checkPointTransform)
	{
		GameObject nitroObj = GameObject.Instantiate (trigger) as GameObject;
		nitroObj.name = "nitro_trigger";
		nitroObj.transform.parent = checkPointTransform;
		
		nitroTrigger = nitroObj.AddComponent <NitroTrigger> ();
		nitroTrigger.createTrigger (checkPointTransform.position, -100, 100);
		nitroTrigger.ct_game = controler.ct_game;
		nitroTrigger.checkPointTransform = checkPointTransform;		
	}
	public void createTrigger (GameObject displayObj, GameObject trigger, Transform checkPointTransform, Vector3 checkPointDiff, float min, float max)
	{
		directiveObj = displayObj;
		directiveObj.transform.parent = checkPointTransform;	
		
		TrafficLght trafficLight=directiveObj.AddComponent <TrafficLght> ();

		// GetComponentInChildren<Transform> returns the object's own transform, so the loop walks
		// its direct children looking for xia and shang.
		Transform transList = directiveObj.GetComponentInChildren <Transform> ();
		foreach (Transform item in transList) {
			if (item.name.Equals("xia")) {
				trafficLight.downObj = item.gameObject;
			}
			if(item.name.Equals("shang")) {
				trafficLight.upObj = item.gameObject;
			}
		}
		
		// init runs only after downObj and upObj have been assigned from the children.
		trafficLight.init ();
		
		GameObject checkPointTriggerObj=GameObject.Instantiate (trigger) as GameObject;
		// The trigger is named after this component's object, not after the checkpoint.
		checkPointTriggerObj.name = this.gameObject.name + "_trigger";
		checkPointTriggerObj.transform.parent = checkPointTransform;		
		
		checkPointTrigger = checkPointTriggerObj.AddComponent <CheckPointTrigger> ();
		// Unlike the other triggers, this one takes its height from the caller's min and max.
		checkPointTrigger.createTrigger (checkPointTransform.position, min, max);
		checkPointTrigger.ct_game = controler.ct_game;
		checkPointTrigger.checkPointTransform = checkPointTransform;
		checkPointTrigger.displayObj = directiveObj;
	}
	
	public int compareCheckPoint (Transform checkPointTransform)
	{
		// The index follows the last sort and is -1 for a transform that is not in the list.
		return checkPointList.IndexOf (checkPointTransform);
	}
}
