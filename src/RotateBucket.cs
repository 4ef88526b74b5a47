/*
 * A rolling obstacle hinged in place. buildBucket reads speed and dir from the name and adds a
 * kinematic rigidbody. A ConfigurableJoint pins that body to a new kinematic anchor. While the
 * motor is within a random 20 to 30 units in z, FixedUpdate applies torque every step, starts a
 * rolling sound and counts the roller in GameData.rollCount. Out of range, the body freezes again
 * and the count drops. An index below 1 rolls at once; index 1 starts 0.3 s after the motor
 * touches it.
 */
using UnityEngine;

//滚动的消防桶->拼一个小人
public class RotateBucket : MonoBehaviour
{
	public Rigidbody rigid;
	public Rigidbody rigidBodyDingdian;
	public float speed;
	
	//这个是预留的属性
	public bool isRotate;
	
	//滚动的方向
	public float dir;
	public Motor myMotor;
	
	//也包含枕头
	public int index;
	
	private float dis;
	/// <summary>
	/// 是不是声音开启
	/// </summary>
	public bool isAudio;
	/// <summary>
	/// 是不是铜的滚动消防桶
	/// </summary>
	public bool isMu;
	
	void Start ()
	{
		dis = Random.Range (20f, 30f);
	}

	/// <summary>
	/// 创建build滚动消防桶属性.
	/// </summary>
	/// <param name='name'>
	/// Name.
	/// </param>
	public void buildBucket (string name, Motor myMotor, int index)
	{
		//是不是铜的滚动消防桶
		if (name.Contains ("cf-gtb") || name.Contains ("cf-gtab")) {
			isMu=true;
		}
		
		this.myMotor = myMotor;
		this.index = index;
		if (index < 1) {//0;消防桶1:荧光细棒滚动桶
			isRotate = true;
			
		} else {//枕头类创建
			isRotate = false;
			
		}
		
		//设置物体层
		gameObject.layer = LayerMask.NameToLayer ("rotateBucket");
		
		//解析字符窜获取单位时间旋转的度数->名称解析
		string[] str = name.Split (GlobalDefine.Separator_Para_Array);
		// A name with fields needs both speed and dir, or the indexing throws. Without fields,
		// both stay at 0.
		if (str.Length != 1) {
			speed = Func.parseStr (str [1]);//速度
			dir = Func.parseStr (str [2]);//方向
		}
		
		//给 滚动消防桶 增加 刚性体
		rigid = gameObject.AddComponent <Rigidbody> ();
		rigid.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		rigid.useGravity = false;
		rigid.isKinematic = true;
		
		//滚动消防桶的 类型 和相应的质量
		if (index < 2) {//桶
			rigid.mass = 100;
			// maxAngularVelocity is set to speed, so no torque can spin a bucket faster than speed
			// radians per second.
			rigid.maxAngularVelocity = speed;//动力系统

		} else {//枕头
			// Index 2 and above gives a light, damped body that only turns dynamic when the motor
			// hits it.
			rigid.mass = 10;
			rigid.angularDrag = 1.5f;
		}
		
		GameObject rigidBodyDingdianObj = new GameObject ();
		//定位-> 滚动消防桶的方向
		rigidBodyDingdianObj.transform.position = transform.position;
		rigidBodyDingdianObj.transform.parent = transform.parent;
		
		rigidBodyDingdian = rigidBodyDingdianObj.AddComponent <Rigidbody> ();
		rigidBodyDingdian.interpolation = RigidbodyInterpolation.Interpolate;
		rigidBodyDingdian.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		rigidBodyDingdian.isKinematic = true;
		
		// Every joint motion is locked except angular X, so the body can only rotate about x
		// around the anchor.
		ConfigurableJoint joint = rigidBodyDingdianObj.AddComponent <ConfigurableJoint> ();
		joint.angularXMotion = ConfigurableJointMotion.Free;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Locked;
		joint.zMotion = ConfigurableJointMotion.Locked;
		//连接 消防桶
		joint.connectedBody = rigid;
	
	}
	
	//固定的帧
	void FixedUpdate ()
	{
		//暂停
		if (GameData.isFail) {
			myMotor.ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_ROLL_MU);
			return ;	
		}		
		
		//移动
		if (isRotate && myMotor != null) {
			// The bucket is active while its z lies within dis of the motor on either side.
			if (myMotor.motorRigidbody.transform.position.z + dis > transform.position.z && myMotor.motorRigidbody.transform.position.z - dis < transform.position.z) {
				//不可动
				if (rigid.isKinematic) {
					rigid.isKinematic = false;
				}
				//正在滚动消防桶声音
				rigid.AddTorque (new Vector3 (-dir * (speed) * 9 * rigid.mass, 0, 0), ForceMode.Impulse);
				//铜滚动桶
				if(!isAudio) {
					isAudio=true;
					GameData.rollCount++;
					if(isMu) {
						myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_ROLL_MU);
					} else {
						myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_ROLL_TIE);
					}
				}
			} else {
				if(isAudio) {
					GameData.rollCount--;
					if(GameData.rollCount==0) {
						myMotor.ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_ROLL_MU);
					}
				}
				isAudio=false;	
				rigid.isKinematic = true;
			}
		}
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			// Index 1 starts rolling only after the delay; the other kinds just turn dynamic on
			// contact.
			if (index == 1) {
				Invoke ("setRotate", 0.3f);
			} else {
				//不可动
				if (rigid.isKinematic) {
					rigid.isKinematic = false;
				}
			}
		}
	}

	//当碰撞结束开始执行
	private void setRotate ()
	{
		isRotate = true;
	}
}
