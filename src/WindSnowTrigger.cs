/*
 * Half of a linked pair of wind-and-snow zones. When the motor leaves this volume, the sign of its
 * z velocity decides whether this trigger starts or ends its wind particle, and isTriggerStart
 * false reverses that choice. Starting ends the scene snow and marks the linked trigger as
 * started; ending restarts the snow and clears that mark. While started, the particle follows the
 * biker 5 up and 6 along z. A start-side trigger pushes the motor along z with force times its
 * total mass.
 */
using UnityEngine;

public class WindSnowTrigger:BaseTrigger
{
	public GameObject particle;
	private bool isStart;
	public bool isTriggerStart;
	public float force;
	public WindSnowTrigger windSnowTrigger;
	public bool isNegativeDirectionSnowWind;

	#region
	public override void trigger ()
	{
		if (isTriggerStart) {//正面进入
			Vector3 velocity=ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity;
			if (velocity.z >= 0) {
				snowStart ();
			} else {
				if (ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity.z < 0) {//背面进入
					snowEnd ();
				}
			}
		} else {
			Vector3 velocity=ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity;
			if (velocity.z >= 0) {
				snowEnd ();
			} else {
				if (ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity.z < 0) {//背面进入
					snowStart ();
				}
			}
		}
	}
	#endregion
	#region

	void snowStart ()
	{
		particle.active = true;
		// The rest of the start runs only if the particle system already reports that it is
		// playing.
		if (particle.GetComponent <ParticleSystem> ().isPlaying) {
			particle.GetComponent <ParticleSystem> ().Play ();
			isStart = true;
			ct_game.scene.snow.GetComponent <SnowParticle> ().end ();
			
			//设置下一个雪状态为开启
			windSnowTrigger.isStart = true;
		}
	}

	void snowEnd ()
	{
		isStart = false;
		particle.GetComponent <ParticleSystem> ().Stop ();
		particle.active = false;
		ct_game.scene.snow.GetComponent <SnowParticle> ().start ();
		
		//设置下一个雪状态为关闭
		windSnowTrigger.isStart = false;
	}
	#endregion
	
	#region
	/// <summary>
	/// Firing on exit means the velocity sign shows which side the motor left toward.
	/// </summary>
	void OnTriggerExit (Collider collider)
	{
		if (collider.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			if (!GameData.isFail) {
				trigger ();
			}
		}
	}
	//更新
	void Update ()
	{
		if (isStart) {//开启状态
			if (!GameData.isFail) {
				if (isNegativeDirectionSnowWind) {
					// The particle sits at +6 z from the biker's root when
					// isNegativeDirectionSnowWind is set, otherwise at -6.
					particle.transform.position = ct_game.controler.ct_biker.myBiker.root.position + new Vector3 (0, 5, 6);
				} else {
					particle.transform.position = ct_game.controler.ct_biker.myBiker.root.position + new Vector3 (0, 5, -6);
				}	
			}
		}
	}

	void FixedUpdate ()
	{
		if (isStart) {
			if (!GameData.isFail) {
				if (isTriggerStart) {//正向开启
					ct_game.controler.ct_motor.myMotor.motorRigidbody.AddForce (0, 0, force * ct_game.controler.ct_motor.myMotor.motorAllMass);
				}
			}
		}
	}
	#endregion
}
