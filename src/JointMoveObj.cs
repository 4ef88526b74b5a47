/*
 * Makes a plate swing on a hinge about its X axis. createJoint reads mass, anchor mass and swing
 * limit from the fields of name. It adds a kinematic rigidbody to the plate and a kinematic anchor
 * body at the same spot, and joins them with a ConfigurableJoint. A plate given index 0 turns
 * dynamic on its first hit from the motor, another rotating plate or a moved object. A plate given
 * index 1 with a positive limit is instead rocked by Update while the Biker is near.
 */
using UnityEngine;

/// <summary>
/// 旋转板块需要继承的类，使其旋转板块能够旋转
/// </summary>
public class JointMoveObj : MonoBehaviour
{
	//是否被主角触碰过
	public bool isContact = false;
	//该段条的质量
	public float mass = 0;
	//中间定点的质量
	public float anchorMass = 0;
	//旋转的限制角度
	public float limitAngular = 0;
	//条的刚体
	private Rigidbody rigidBodyBanzi;
	//定点刚体
	private Rigidbody rigidBodyDingdian;
	//起始索引
	public int index = 0;
	//旋转减速度
	public float rotateAngle = 0;
	//主角
	public Biker myBiker;
	//是否可以判定
	private bool checkDir = true;
	//方向
	private int dir = 1;

	//根据参数创建条与固定点之间的关节
	public void createJoint(string name,int index)
	{
		gameObject.layer = LayerMask.NameToLayer("rotatePlate");
		this.index = index;
		//初始化数据
		mass = 10;
		anchorMass = 5;
		limitAngular = -1;
		// Missing fields keep the defaults: mass 10, anchor mass 5 and limit -1, which leaves the
		// hinge free; a parsed -1 for either mass also falls back to its default.
		string[] names = name.Split(GlobalDefine.Separator_Para_Array);
		if (names.Length != 1)
		{
			if (names.Length > 1)
			{
				//第一个参数==两个物体连接在一块的物体质量
				mass = Func.parseStr(names[1]);
				if (mass == -1)
					mass = 10;
			}
			if (names.Length > 2)
			{
				//第二个参数==两个物体的固定点的质量
				anchorMass = Func.parseStr(names[2]);
				if (anchorMass == -1)
					anchorMass = 5;
			}
			if (names.Length > 3)
			{
				//第三个参数==旋转的范围
				limitAngular = Func.parseStr(names[3]);
			}
		}

		rigidBodyBanzi = gameObject.AddComponent<Rigidbody>();
		rigidBodyBanzi.mass = mass;
		rigidBodyBanzi.useGravity = false;
		rigidBodyBanzi.interpolation = RigidbodyInterpolation.Interpolate;
		rigidBodyBanzi.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX;
		rigidBodyBanzi.isKinematic = true;

		//设置固定点的位置
		GameObject fixObj = new GameObject();
		//将位置直接设置在条的位置
		fixObj.transform.position = gameObject.transform.position;
		//选中根节点
		fixObj.transform.parent = gameObject.transform.parent;
		rigidBodyDingdian = fixObj.AddComponent<Rigidbody>();
		rigidBodyDingdian.mass = anchorMass;
		rigidBodyDingdian.interpolation = RigidbodyInterpolation.Interpolate;
		rigidBodyDingdian.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX;
		rigidBodyDingdian.isKinematic = true;
		// The joint lives on the anchor and connects to the plate, so only X rotation between them
		// is allowed.
		ConfigurableJoint j = fixObj.AddComponent<ConfigurableJoint>();
		if (limitAngular == -1)
		{
			//不限制转动
			j.angularXMotion = ConfigurableJointMotion.Free;
		}
		else
		{
			//按设定转动
			j.angularXMotion = ConfigurableJointMotion.Limited;
			SoftJointLimit s = new SoftJointLimit();
			s.limit = - limitAngular;
			j.lowAngularXLimit = s;
			s.limit = limitAngular;
			j.highAngularXLimit = s;
		}
		j.angularYMotion = ConfigurableJointMotion.Locked;
		j.angularZMotion = ConfigurableJointMotion.Locked;
		j.xMotion = ConfigurableJointMotion.Locked;
		j.yMotion = ConfigurableJointMotion.Locked;
		j.zMotion = ConfigurableJointMotion.Locked;
		j.connectedBody = rigidBodyBanzi;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (isContact)
		{
			return;
		}
		//自行车撞到了，开始运动
		if (collision.gameObject.layer == LayerMask.NameToLayer("motor") ||
			collision.gameObject.layer == LayerMask.NameToLayer("rotatePlate") ||
			collision.gameObject.layer == LayerMask.NameToLayer("moveObj")
			)
		{
			// Only index 0 plates are released here; others stay kinematic.
			if (index == 0)
			{
				isContact = true;
				rigidBodyBanzi.isKinematic = false;
			}
		}
	}

	//能够判断
	public void canCheckDir()
	{
		checkDir = true;
	}
	private void Update()
	{
		// Only a plate with a swing limit rocks; a free hinge (-1) has no range to rock in.
		if (index == 1 && limitAngular > 0)
		{
			//判断与角色的距离
			float dis = this.gameObject.transform.position.z - myBiker.root.position.z;
			//在一定范围之内
			if (dis < 40)
			{
				//判断角度
				float angle = rigidBodyBanzi.transform.eulerAngles.x;
				float speed = 0.12f;
				//如果该条的角度只有20度，那么不用0.1度转动来看会不自然
				if(limitAngular > 20)
				{
					// The per-frame step scales with the limit: 0.12 degrees up to a 20 degree
					// limit, 0.18 for a 30 degree limit.
					speed = (limitAngular/20f)*speed;
				}
				if (angle > 270)
				{
					// Angles above 270 are the negative side read as 0 to 360, and the step
					// shrinks toward the edges: limit 30 with angle 15 or 345 gives 0.18 - 0.09 =
					// 0.09, raised to the 0.1 floor.
					rotateAngle = speed - (360 - angle) / limitAngular * speed;
				}
				else if (angle > 0)
				{
					rotateAngle = speed - angle / limitAngular * speed;
				}
				if (rotateAngle <= 0.1f)
					rotateAngle = 0.1f;
				//运动方向改变
				rotateAngle *= dir;
				// Past the limit on either side the direction flips, and checkDir blocks another
				// flip for 0.5 seconds via canCheckDir so the plate can swing back inside the
				// range first.
				if (angle > limitAngular && angle < 360 - limitAngular && checkDir)
				{
					//预防高速连续转弯
					checkDir = false;
					dir *= -1;
					rotateAngle = -rotateAngle;
					Invoke("canCheckDir",0.5f);
				}
				rigidBodyBanzi.transform.Rotate(Vector3.right,rotateAngle);
			}
		}
	}
}
