/*
 * A moving platform. For dir 2 or 3, createLiftTrigger builds a z-moving or y-moving clip from a
 * length in the object's name. Dirs 0 and 1 play clips that must already be on the object's
 * Animation. A motor contact plays the clip once the front wheel reaches the lift's z. Running
 * lifts are counted in the shared GameData.liftCount. A lift is released when the motor is more
 * than 10 units away in z or its clip ends, and the sound stops when the count drops to zero.
 */
using UnityEngine;
using System;

public class Lift : MonoBehaviour
{
	public Wheel frontWheel;//前轮
	public Controler controler;//控制类

	private const string LIFT_UP = "liftUp";
	private const string LIFT_DOWN = "liftDown";
	private const string LIFT_VER = "liftVer";
	private const string LIFT_HER = "liftUpRight";
	
	public Animation liftAnimation;//动画

	public int dir;//方向
	public bool isStart;//是否开始

	private float time = 4;//动画的播放时间
	private float length = 10;//长度

	//创建lift
	public void createLiftTrigger (Controler controler, int dir, string name)
	{
		//初始化控制类和方向
		this.controler = controler;
		this.dir = dir;

		if (dir == 2) {//上下运动
			//获取长度
			string[] str = name.Split (GlobalDefine.Separator_Para_Array);
			//获取长度
			length = Func.parseStr (str [1]);
			// Duration grows by 4 s per 10 units of length; for example, length 25 gives 10 s.
			time = length / 10 * time;

			gameObject.AddComponent <Animation> ();

			AnimationClip myAnimationClip = new AnimationClip ();
			myAnimationClip.name = LIFT_VER;
			// x and y get the same value as start and end; only z gets the length offset.
			myAnimationClip.SetCurve ("", typeof(Transform), "localPosition.x", Func.getCurve (time, transform.localPosition.x, transform.localPosition.x, 1));
			myAnimationClip.SetCurve ("", typeof(Transform), "localPosition.y", Func.getCurve (time, transform.localPosition.y, transform.localPosition.y, 1));
			myAnimationClip.SetCurve ("", typeof(Transform), "localPosition.z", Func.getCurve (time, transform.localPosition.z, transform.localPosition.z + length, 1));
			
			animation.AddClip (myAnimationClip, LIFT_VER);
		} else if (dir == 3) {//左右
			string[] str = name.Split (GlobalDefine.Separator_Para_Array);
			length = Func.parseStr (str [1]);
			// Abs keeps the duration positive for a negative length: -20 gives 8 s while the y
			// target lies 20 below the start.
			time = Mathf.Abs (length) / 10 * time;
			
			gameObject.AddComponent <Animation> ();
			
			AnimationClip myAnimationClip = new AnimationClip ();
			myAnimationClip.name = LIFT_HER;
			myAnimationClip.SetCurve ("", typeof(Transform), "localPosition.x", Func.getCurve (time, transform.localPosition.x, transform.localPosition.x, 1));
			myAnimationClip.SetCurve ("", typeof(Transform), "localPosition.y", Func.getCurve (time, transform.localPosition.y, transform.localPosition.y + length, 1));
			myAnimationClip.SetCurve ("", typeof(Transform), "localPosition.z", Func.getCurve (time, transform.localPosition.z, transform.localPosition.z, 1));
			
			animation.AddClip (myAnimationClip, LIFT_HER);
		}
		
		// For dir 0 or 1 nothing is added here, so liftAnimation is whatever Animation the object
		// already has.
		liftAnimation = GetComponent <Animation> ();
	}
	
	//动画开始执行
	public void liftStart ()
	{
		// Returning while the clip plays stops OnCollisionStay from restarting it or counting the
		// lift twice.
		if (liftAnimation.isPlaying) {
			return;	
		}
		Vector3 pos = frontWheel.transform.position;
		// The lift waits until the front wheel's z reaches the lift's own z.
		if (pos.z < transform.position.z) {//距离比较小直接返回
			return;	
		}
		//开始播放声音
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_LIFT);

		//电梯个数++
		GameData.liftCount++;
		isStart = true;
		liftAnimation.wrapMode = WrapMode.Once;
		if (dir == 0) {//向上
			liftAnimation.Play (LIFT_UP);
		} else if (dir == 1) {//向下
			liftAnimation.Play (LIFT_DOWN);
		} else if (dir == 2) {//上下
			liftAnimation.Play (LIFT_VER);
		} else if (dir == 3) {//左右
			liftAnimation.Play (LIFT_HER);
		}
	}
	
	//默认方法
	void Update ()
	{
		// While the game is over or failed, the sound and clip are stopped every frame. The
		// stopped clip then lets the check below release the count.
		if (GameData.isOver || GameData.isFail) {
			//停止播放声音
			controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
			
			//停止动画
			if (liftAnimation.isPlaying) {
				liftAnimation.Stop ();	
			} 
			
		}
		// frontWheel is filled in from the controller when it was not assigned.
		if (frontWheel == null) {
			frontWheel = controler.ct_motor.myMotor.frontWheel;
		}
		if (isStart) {
			if (!GameData.isFail) {
				//当大于10停止
				Vector3 liftPos = gameObject.transform.position;
				// Past 10 units along z the lift releases its count.
				if (Mathf.Abs (liftPos.z - controler.ct_motor.myMotor.motorRigidbody.transform.position.z) > 10) {
					isStart = false;
					GameData.liftCount--;
					if(GameData.liftCount==0) {
						controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
					}
				}
			}
			
			//当不播放的情况下停止
			if (isStart && !liftAnimation.isPlaying) {
				isStart = false;
				GameData.liftCount--;
				if(GameData.liftCount==0) {
					controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
				}
			}
		}
	}	
	
	//碰撞开始
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			liftStart ();
		}
	}
	
	//只要碰撞进来开始执行
	void OnCollisionStay (Collision collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			liftStart ();
		}
	}
}
