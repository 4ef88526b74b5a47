/*
 * A one-shot explosive. Start spawns a hidden explosion particle as a child. The first hit from
 * the motor, biker or moveObj layer shows the blast, hides this renderer, plays the bomb sound and
 * stops the particle one second later. A motor hit explodes the biker with index 0 and a biker hit
 * with index 1. A moveObj hit launches that object up and forward.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	public Controler controler;
	public bool isTrigger = false;
	public GameObject bombParticle;
	public ParticleSystem particle;

	void Start ()
	{
		GameObject particleObj = Resources.Load ("Scene/Particle/explosion") as GameObject;
		bombParticle=GameObject.Instantiate (particleObj) as GameObject;
		particle = bombParticle.GetComponent <ParticleSystem> ();
		bombParticle.active = false;
		bombParticle.transform.position = gameObject.transform.position;
		bombParticle.transform.parent = transform;
	}
	
	void OnCollisionEnter (Collision collision)
	{
		// Once the bomb has gone off, isTrigger makes every later collision do nothing.
		if (isTrigger) {
			return;	
		}
		if (collision.gameObject.layer == LayerMask.NameToLayer ("motor") || collision.gameObject.layer == LayerMask.NameToLayer ("biker")) {		
			//爆炸
			isTrigger = true;
			
			//爆炸
			bombParticle.active = true;
			particle.Play ();
			if (collision.gameObject.layer == LayerMask.NameToLayer ("motor")) {//轮胎进入
				bomb (0);
			} else {
				bomb (1);
			}
			
			Invoke ("particleStop", 1);
			gameObject.renderer.enabled = false;
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
		}
		
		if(collision.gameObject.layer == LayerMask.NameToLayer("moveObj")) {
			//移动的平板
			isTrigger = true;
			bombParticle.active = true;
			particle.Play ();
			Invoke ("particleStop", 1);
			gameObject.renderer.enabled = false;
			//给移动平板增加向上飞的力
			Vector3 velocity=new Vector3(0,Random.Range(6f,8f),Random.Range(2f,5f));
			collision.gameObject.rigidbody.velocity=velocity;
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
		}
	}

	public void bomb (int index)
	{
		//爆胎
		controler.ct_motor.motorBiker.explosion (index);
	}
	

	public void particleStop ()
	{
		particle.Stop ();
	}
}
