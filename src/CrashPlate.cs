/*
 * Sets up a breakable plate. Start spawns two particle effects from Resources beside the plate,
 * inactive. The first collision from the "motor" or "moveObj" layer records the time. After 0.3
 * seconds, Update plays the crash sound through controler, hides the plate and plays each effect
 * once.
 */
using UnityEngine;

public class CrashPlate : MonoBehaviour
{
	public Controler controler;
	public Motor myMotor;
	public bool isOk = false;
	public bool isTrigger = false;
	public float triggerStartTime = 0;
	public ParticleSystem particle;
	public ParticleSystem particleYancheng;
	//添加粒子
	void Start()
	{
		GameObject fire = Resources.Load("Scene/Particle/muban") as GameObject;
		fire = Instantiate(fire) as GameObject;
		fire.transform.parent = this.transform.parent;
		fire.transform.position = this.transform.position;
		particle = fire.GetComponent<ParticleSystem>();
		particle.gameObject.active = false;

		fire = Resources.Load("Scene/Particle/yanwu") as GameObject;
		fire = Instantiate(fire) as GameObject;
		fire.transform.parent = this.transform.parent;
		fire.transform.position = this.transform.position;
		particleYancheng = fire.GetComponent<ParticleSystem>();
		particleYancheng.gameObject.active = false;
	}
	void OnCollisionEnter(Collision collision)
	{
		//已经触发就不要再触发了
		if (isTrigger)
			return;
		if (collision.gameObject.layer == LayerMask.NameToLayer("motor") ||
			collision.gameObject.layer == LayerMask.NameToLayer("moveObj")
			)
		{
			isTrigger = true;
			triggerStartTime = Time.time;
		}
	}
	void Update()
	{
		//碰撞之后0.3秒显示爆炸效果，然后隐藏自己
		if (isTrigger && Time.time - triggerStartTime > 0.3f && !isOk)
		{
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_CRASH_PLATE);
			// isOk makes this block run only once, since isTrigger stays true.
			isOk = true;
			// The plate is hidden before the effects play; the effects stand beside it, so they
			// still show.
			this.gameObject.active = false;
			particle.gameObject.active = true;
			// Looping is turned off so each effect plays once and stops.
			particle.loop = false;
			particle.Play();

			particleYancheng.gameObject.active = true;
			particleYancheng.loop = false;
			particleYancheng.Play();
		}
	}
}
