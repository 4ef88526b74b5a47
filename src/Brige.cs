/*
 * Turns a bridge model's numbered child pieces into two chains of planks that move only about the
 * X axis and meet at a shared middle body. buildBrige must run first: it fills the left and right
 * arrays and leaves every body kinematic. Update watches the Motor's z position. When the Motor
 * comes near, it frees the inner planks and links each plank to its inner neighbour with
 * buildConnect. Once the Motor is well past, it makes the whole bridge kinematic again.
 */
using UnityEngine;
// 桥脚本，给桥添加物理属性（当角色靠近，进行配置），配置物理属性（各种insJoint设置牛逼物理属性，每块桥板均动态配置）
public class Brige : MonoBehaviour
{
	//左边桥的刚体
	private Rigidbody[] leftBrigeRigidbody;
	//右边桥的刚体
	private Rigidbody[] rightBrigeRigidbody;
	//中间连接的刚体
	private Rigidbody middleBrigeRigidbody;
	//角色
	private Motor myMotor;
	//桥的长度
	private int length;
	public void buildBrige(Motor myMotor, string name)
	{
		this.myMotor = myMotor;
		//删除原有的刚体
		DestroyImmediate(this.gameObject.GetComponent<MeshCollider>());
		string[] names = name.Split(GlobalDefine.Separator_Para_Array);
		length = 10;
		// Only the second field of name is read, as the total plank count; with one field the
		// bridge keeps 10.
		if (names.Length > 1)
			length = (int)Func.parseStr(names[1]);
		// Index 0 of each array is kept for the middle body and indexes 1 to length/2 hold planks,
		// so a count of 11 gives 5 per side plus a plank named "0".
		leftBrigeRigidbody = new Rigidbody[length / 2 + 1];
		rightBrigeRigidbody = new Rigidbody[length / 2 + 1];
		foreach (Transform a in this.gameObject.GetComponentsInChildren<Transform>())
		{
			a.gameObject.AddComponent<MeshCollider>();
			for (int i = 1; i < length / 2 + 1; i++)
			{
				if (a.name.Equals("" + i))
				{
					leftBrigeRigidbody[i] = a.gameObject.AddComponent<Rigidbody>();
					leftBrigeRigidbody[i].constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
					leftBrigeRigidbody[i].useGravity = false;
					leftBrigeRigidbody[i].interpolation = RigidbodyInterpolation.Interpolate;
					leftBrigeRigidbody[i].mass = 1;
				}
				if (a.name.Equals("-" + i))
				{
					rightBrigeRigidbody[i] = a.gameObject.AddComponent<Rigidbody>();
					rightBrigeRigidbody[i].constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
					rightBrigeRigidbody[i].useGravity = false;
					rightBrigeRigidbody[i].interpolation = RigidbodyInterpolation.Interpolate;
					// Right masses fall outward: with length 10, i = 1, 2, 3 give 4.1, 3.1 and
					// 2.1, i = 4 is raised to 20 below, and i = 5 gets 0.1.
					rightBrigeRigidbody[i].mass = length / 2 + 0.1f - i;
					if (i == length / 2 - 1)
					{
						rightBrigeRigidbody[i].mass = 20;

					}

				}
			}
			if (length % 2 == 1 && a.name.Equals("0"))
			{
				middleBrigeRigidbody = a.gameObject.AddComponent<Rigidbody>();
				middleBrigeRigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
				middleBrigeRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				middleBrigeRigidbody.useGravity = false;
				middleBrigeRigidbody.mass = 2;
			}
			else if (middleBrigeRigidbody == null)
			{
				GameObject middleGameObject = new GameObject("middle");
				middleBrigeRigidbody = middleGameObject.AddComponent<Rigidbody>();
				middleBrigeRigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
				middleBrigeRigidbody.useGravity = false;
				middleBrigeRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				middleBrigeRigidbody.mass = 2;
				middleGameObject.transform.parent = this.transform;
			}
		}
		leftBrigeRigidbody[0] = middleBrigeRigidbody;
		rightBrigeRigidbody[0] = middleBrigeRigidbody;
		// Planks "1" and "-1" must both exist; the middle body is placed halfway between them so
		// the two chains meet there.
		middleBrigeRigidbody.gameObject.transform.position = (leftBrigeRigidbody[1].transform.position + rightBrigeRigidbody[1].transform.position) / 2;
		for (int i = 0; i < length / 2 + 1; i++)
		{
			//默认设置为是，这样才不会出现一开始就链接
			leftBrigeRigidbody[i].isKinematic = true;
			rightBrigeRigidbody[i].isKinematic = true;
		}
	}
	bool isConnect = false;
	void Update()
	{
		if (GameData.isFail || GameData.isOver)
			return;
		if (!isConnect)
		{
			// The bridge wakes when the Motor is within 28.2 units of it along z on either side;
			// for a bridge at z = 100 that is z between 71.8 and 128.2.
			if (myMotor.motorRigidbody.transform.position.z + 18.2f + 10 > this.transform.position.z
				&& myMotor.motorRigidbody.transform.position.z - 18.2f - 10 < this.transform.position.z)
			{
				// Indexes stop below length/2, so the outermost plank of each side stays kinematic
				// and holds its chain in place.
				for (int i = 0; i < length / 2; i++)
				{
					//角色靠近，开启物理运动
					leftBrigeRigidbody[i].isKinematic = false;
					rightBrigeRigidbody[i].isKinematic = false;
				}
				// Joints run from the outer planks inward: limit 0 locks the left hinges, while
				// 100 falls outside buildConnect's limited range and leaves the right hinges free.
				for (int i = length / 2; i > 1; i--)
				{
					buildConnect(leftBrigeRigidbody[i], leftBrigeRigidbody[i - 1], 0);
					buildConnect(rightBrigeRigidbody[i], rightBrigeRigidbody[i - 1], 100);
				}
				buildConnect(leftBrigeRigidbody[1], leftBrigeRigidbody[0], 0);
				buildConnect(rightBrigeRigidbody[1], rightBrigeRigidbody[0], 0);
				isConnect = true;
			}
		}
		if (isConnect)
		{
			if (myMotor.motorRigidbody.transform.position.z - 18.2f - 10 > this.transform.position.z)
			{
				isConnect = false;
				for (int i = 0; i < length / 2 + 1; i++)
				{
					//角色离开，停止物理运动
					leftBrigeRigidbody[i].isKinematic = true;
					rightBrigeRigidbody[i].isKinematic = true;
				}
			}
		}
	}
	//建立两个单元间的弹性物理属性
	public void buildConnect(Rigidbody a, Rigidbody b, float limit)
	{
		// The joint sits on a and connects to b, allowing rotation about X at most, and limit
		// picks the mode: 0 locks it, values strictly between 0 and 100 give a damped range from
		// -limit to +limit degrees, and anything else, such as 100 or a negative value, frees it.
		ConfigurableJoint j = a.gameObject.AddComponent<ConfigurableJoint>();
		j.angularXMotion = ConfigurableJointMotion.Limited;
		j.angularYMotion = ConfigurableJointMotion.Locked;
		j.angularZMotion = ConfigurableJointMotion.Locked;
		j.xMotion = ConfigurableJointMotion.Locked;
		j.yMotion = ConfigurableJointMotion.Locked;
		j.zMotion = ConfigurableJointMotion.Locked;
		if (limit > 0 && limit < 100)
		{
			j.angularXMotion = ConfigurableJointMotion.Limited;
			SoftJointLimit s = new SoftJointLimit();
			s.limit = -limit;
			s.damper = 100;
			j.lowAngularXLimit = s;
			s.limit = limit;
			s.damper = 100;
			j.highAngularXLimit = s;
		}
		else if (limit == 0)
		{
			j.angularXMotion = ConfigurableJointMotion.Locked;
		}
		else
		{
			j.angularXMotion = ConfigurableJointMotion.Free;
		}
		j.connectedBody = b;
	}
}
