/*
 * A bounce pad. buildBounce reads force and angle from the object's name and caches the motor. A
 * motor collision near either wheel plays the bounce animation and, 0.05 s later, gives three
 * motor rigidbodies an impulse. isStop locks the pad for 0.2 s, so one touch gives one impulse.
 */
using UnityEngine;

/// <summary>
/// 弹跳
/// </summary>
public class Bouncing : MonoBehaviour
{
	public const string BOUNCE = "bounce";
	public float force;
	public Motor myMotor;

	/// <summary>
	/// 弹跳的角度
	/// </summary>
	public float angle;
	
	/// <summary>
	/// 角度的sin
	/// </summary>
	public float angleSin;
	
	/// <summary>
	/// 角度的cos
	/// </summary>
	public float angleCos;
	
	/// <summary>
	/// 是不是停止
	/// </summary>
	public bool isStop = true;
	
	/// <summary>
	/// 尺寸
	/// </summary>
	public float size = 1.5f;
	
	/// <summary>
	/// 创建buildbounce
	/// </summary>
	/// <param name='name'>
	/// Name.
	/// </param>
	public void buildBounce (string name,Controler controler)
	{
		//获取弹跳的力量角度
		string[] str = name.Split (GlobalDefine.Separator_Para_Array);
		// A name with no separator gives force 6 and angle 0. With only a force field, angle keeps
		// its earlier value. Force is then scaled by 1.4, so the default becomes 8.4.
		if (str.Length == 1) {
			force = 6;
			angle = 0;
		} else {
			force = Func.parseStr (str [1]);
			if (str.Length > 2) {
				angle = Func.parseStr (str [2]);
			}
		}
		
		force *= 1.4f;
		angleSin = Mathf.Sin (angle * Mathf.Deg2Rad);
		angleCos = Mathf.Cos (angle * Mathf.Deg2Rad);	
		
		//初始化摩托车类
		myMotor = controler.ct_motor.myMotor;
	}
	
	/// <summary>
	/// 碰撞
	/// </summary>
	/// <param name='collision'>
	/// Collision.
	/// </param>
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			if (GameData.isOver || GameData.isFail) {
				return;	
			}
			//后轮
			if (gameObject.transform.position.z + size > myMotor.backWheel.transform.position.z && gameObject.transform.position.z - size < myMotor.backWheel.transform.position.z || gameObject.transform.position.z + size > myMotor.frontWheel.transform.position.z && gameObject.transform.position.z - size < myMotor.frontWheel.transform.position.z) {
				if (isStop) {
					animation.wrapMode = WrapMode.Once;
					animation.Play (BOUNCE);	
					isStop = false;
					Invoke ("addForce", 0.05f);
					Invoke ("setCanUse", 0.2f);
				}
			}
		}
	}
	
	//当碰撞结束开始调用的方法
	private void setCanUse ()
	{
		isStop = true;
	}
	
	private void addForce ()
	{
		if (GameData.isFail) {
			return;	
		}
		myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOUNCE);
		
		//计算角度
		float alpha=myMotor.motorRigidbody.transform.eulerAngles.x;
		// Maps the pitch into the 270..360 band: angles in (0, 90) are shifted up by 270, and
		// anything still outside the band becomes 360.
		if (alpha > 0 && alpha < 90) {
			alpha += 270;	
		}
		if (!(alpha <= 360 && alpha >= 270)) {
			alpha = 360;
		}
		// The direction is (0, cos, sin) of the pad angle. The scale loses up to a quarter: when
		// alpha equals sliderAngle the factor is 0.75, and it grows to 1 as alpha moves 360 -
		// sliderAngle away.
		myMotor.motorRigidbody.AddForce (new Vector3 (0, angleCos, angleSin) * (1 - ((360 - myMotor.sliderAngle) - Mathf.Abs (alpha - myMotor.sliderAngle)) / (360 - myMotor.sliderAngle) * 0.25f) * force, ForceMode.Impulse);
		myMotor.frontForkRigidbody.AddForce (new Vector3 (0, angleCos, angleSin) * (1 - ((360 - myMotor.sliderAngle) - Mathf.Abs (alpha - myMotor.sliderAngle)) / (360 - myMotor.sliderAngle) * 0.25f) * force, ForceMode.Impulse);
		myMotor.motorSupportRigidbody.AddForce (new Vector3 (0, angleCos, angleSin) * (1 - ((360 - myMotor.sliderAngle) - Mathf.Abs (alpha - myMotor.sliderAngle)) / (360 - myMotor.sliderAngle) * 0.25f) * force, ForceMode.Impulse);
	}
}
