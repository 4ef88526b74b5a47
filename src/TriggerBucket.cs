/*
 * Sets up a bucket trap: a "cf-ttd" child becomes a hinged JointMoveObj released on first contact,
 * and a "cf-sna" child becomes a weight of 3000 times the motor's total mass, then linked to that
 * plate.
 */
using UnityEngine;


/// <summary>
/// 桶触发器，为子物体添加旋转关节和重物
/// </summary>
public class TriggerBucket : MonoBehaviour
{
	public void buildTrigger(Controler controler, string name)
	{
		JointMoveObj jointRotatePlate = null;
		TriggerBucket_heavyObj heavyObj = null;
		foreach (Transform a in this.gameObject.GetComponentsInChildren<Transform>())
		{
			if (a.name.Contains("cf-ttd"))
			{
				//根对象
				jointRotatePlate = a.gameObject.AddComponent<JointMoveObj>();
				jointRotatePlate.createJoint("a|4|1",0);
			}
			if (a.name.Contains("cf-sna"))
			{
				heavyObj = a.gameObject.AddComponent<TriggerBucket_heavyObj>();
				heavyObj.createHeavyObj(controler.ct_motor.myMotor.motorAllMass*3000,controler,name);
			}
		}
		// A "cf-sna" child must exist, or heavyObj is still null here.
		heavyObj.jointRotatePlate = jointRotatePlate;
	}
}
