/*
 * Sets up an obstacle that stays frozen until it is pushed. Both createMoveTrigger forms read
 * mass, and other settings, from the object's name. They then add a kinematic rigidbody without
 * gravity and put the object on the moveObj layer. A motor hit, or a hit from another moveObj that
 * is already dynamic, makes this one dynamic with gravity. With isStay set, that change waits
 * until the contact has lasted longer than stayTime. The second form also places a separate
 * MoveObjTrigger nearby and can add a fire effect.
 */
using UnityEngine;

public class MoveObj : MonoBehaviour
{
	public float mass;//质量
	public float min;//最小
	public float max;//最大
	public float distance;//距离
	public float speed;//速度
	public bool isStay;//是否需要静止一下
	public float startTime;//开始的时间
	public float stayTime=0.5f;//静止的时间
	
	public MoveObjTrigger moveObjTrigger;//移动类型的trigger
	
	#region 创建类包括碰撞
	public void createMoveTrigger (string name)
	{
		//质量4
		mass = 4;
		
		//如果大于1
		string[] str = name.Split (GlobalDefine.Separator_Para_Array);
		// Without a separator the mass stays at 4.
		if (str.Length > 1) {
			mass = Func.parseStr (str [1]);
		}
		
		//设置物体
		rigidBodyInit ();
		gameObject.layer = LayerMask.NameToLayer ("moveObj");
	}
	
	//创建MoveTrigger
	public void createMoveTrigger (GameObject triggerObj, string name, int index)
	{
		//质量65
		mass = 65;
		//默认值必须走的距离-100~100
		min = -100;
		max = 100;
		//默认值停留的位置-10
		distance = -10;
		//默认值速度1
		speed = 1;
		
		string[] str = name.Split (GlobalDefine.Separator_Para_Array);
		// A name with a separator must carry fields 1 to 5, or the indexing throws. A field set to
		// -1 keeps its default.
		if (str.Length > 1) {
			mass = Func.parseStr (str [1]);
			//判断质量
			if (mass == -1) {
				mass = 65;	
			}
			
			min = Func.parseStr (str [2]);
			if (min == -1) {
				min = -100;	
			}
			
			max = Func.parseStr (str [3]);
			if (max == -1) {
				max = 100;	
			}
			
			distance = Func.parseStr (str [4]);
			if (distance == -1) {
				distance = -10;	
			}
			
			speed = Func.parseStr (str [5]);
			if (speed == -1) {
				speed = 1;	
			}
			
		}


		//设置物体
		rigidBodyInit();
		
		//设置这个物体是消防桶
		if(index == 0) {
			createFireBucket();
		}
		
		//创建跟踪器类
		//如果是trigger的情况下复制trigger
		GameObject trigger=GameObject.Instantiate(triggerObj) as GameObject;
		trigger.name=this.gameObject.name + "_trigger";
		trigger.transform.parent=this.transform.parent;
		
		//增加触发器
		moveObjTrigger = trigger.AddComponent <MoveObjTrigger> ();
		// The trigger sits distance away along z; for example, -10 places it 10 units lower in z.
		// It spans min..max in height.
		moveObjTrigger.createTrigger (transform.position + new Vector3 (0, 0, distance), min, max);

		//设置MoveObjTrigger为moveObj
		moveObjTrigger.moveObj = this;
		gameObject.layer = LayerMask.NameToLayer ("moveObj");
	}
	
	//创建FireBucket
	public void createFireBucket ()
	{
		// On small screens no fire effect is added.
		if(GameData.isSmallScreen) {
			return ;	
		}
		//创建火焰
		GameObject fire=Func.resourceLoad("Scene/Particle/Fire");
		fire=GameObject.Instantiate(fire) as GameObject;
		fire.transform.position=transform.position;
		fire.transform.parent=transform;
	}
	
	//刚体属性的初始化
	public void rigidBodyInit ()
	{
		// This runs after parsing, so mass already holds the parsed or the default value.
		gameObject.AddComponent <Rigidbody> ();
		rigidbody.mass = mass;//设置reg我body
		rigidbody.useGravity = false;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;//插值模式
		rigidbody.isKinematic = true;//固定刚体
		// Freezing x position and y/z rotation keeps motion in the y-z plane, with turning only
		// about x.
		rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
	}
	
	//碰撞
	void OnCollisionEnter (Collision collision)
	{
		// Collisions can arrive before a createMoveTrigger call has added the rigidbody, and they
		// are ignored until then.
		if (this.rigidbody == null) {
			return ;
		}
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			if (GameData.isOver || GameData.isFail) {
				return;	
			}
			if (!isStay) {
				// The useGravity check makes the switch happen once; later hits leave the body as
				// it is.
				if(!rigidbody.useGravity) {
					rigidbody.isKinematic = false;
					rigidbody.useGravity = true;
				}			
			} else {
				// isStay objects only record when contact began; OnCollisionStay releases them
				// once stayTime has passed.
				startTime=Time.time;
			}
		}
		//移动的之间进行质量比较判断，质量比较大的停
		if (collision.gameObject.layer == LayerMask.NameToLayer ("moveObj")) {
			// Contact between two cf-xza objects is skipped; any other pair goes on to the check.
			if (!collision.gameObject.name.Contains ("cf-xza") || !gameObject.name.Contains ("cf-xza")) {
				if (collision.gameObject.GetComponent <MoveObj> ().rigidbody.isKinematic == false) {
					if (!isStay) {
						if(!rigidbody.useGravity) {
							rigidbody.isKinematic = false;
							rigidbody.useGravity = true;
						}
					} else {
						startTime=Time.time;
					}
				} 
			}
		}
	}
	
	//碰撞执行
	void OnCollisionStay (Collision collision)
	{
		if (this.rigidbody == null) {
			return ;
		}
		if (GameData.isOver || GameData.isFail) {
			return;	
		}
		//摩托车
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			// For example, with stayTime 0.5, contact that starts at 3.0 s releases the object on
			// the first stay after 3.5 s.
			if(isStay && Time.time-startTime>stayTime ) {
				//判断可不可以使用重力
				if(!rigidbody.useGravity) {
					rigidbody.isKinematic = false;
					rigidbody.useGravity = true;
				}
			}
		}
		
		//移动的之间进行质量比较判断，质量比较大的停
		if (collision.gameObject.layer == LayerMask.NameToLayer ("moveObj")) {
			if (collision.gameObject.GetComponent <MoveObj> ().rigidbody.isKinematic == false) {
				if(isStay && Time.time-startTime>stayTime ) {
					if(!rigidbody.useGravity) {
						rigidbody.isKinematic = false;
						rigidbody.useGravity = true;
					}
				}
			} 
		}
	}
	#endregion
}
