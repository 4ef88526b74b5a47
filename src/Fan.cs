/*
 * Simulates a fan that pushes the motor along a tilted axis. createFan reads settings from the
 * object name and builds a trigger box and wind particles along that axis, and FanTrigger calls
 * addForce. Update spins the fan while the motor is within 20 units in z, and shares the fan sound
 * with other fans through GameData.fanCount, stopping it when no fan is near or the run has ended.
 */
using UnityEngine;

public class Fan : MonoBehaviour {

    public CT_Motor ct_motor;

    public float width = 4F;
    public float length = 12F;
    public float force = 40F;
    public float angle;

    public float angleSin;
    public float angleCos;

    public bool isInFans;
    public GameObject particle;

    public ParticleSystem sys;

    public bool isAudio = false;

    public bool isStart = true;
	
    void Update () {

        if (GameData.isOver || GameData.isFail) {
            // sys is fetched only here, so the particles are stopped once, while the sound stop
            // repeats every frame.
            if (null == sys) {
                sys = particle.GetComponent<ParticleSystem>();
                sys.Stop();
            }
            ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_FAN);
            return;
        }

        if (ct_motor != null) {
            if (ct_motor.myMotor.motorRigidbody.transform.position.z + 20f > transform.position.z && ct_motor.myMotor.motorRigidbody.transform.position.z - 20f < transform.position.z) {

                // Spin speed is 900 degrees per second at force 40; the default force of 48 set by
                // createFan gives 1080.
                transform.Rotate(Vector3.forward,Time.deltaTime * 900f * force / 40f);

                if (isAudio == false) {
                    ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_FAN);
                    GameData.fanCount++;
                    isAudio = true;
                }
                return;
            }
            // Only a fan that counted itself decrements the count, and the sound stops when the
            // last nearby fan leaves.
            if (isAudio == true) {
                GameData.fanCount--;
                if (GameData.fanCount == 0) {
                    ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_FAN);
                }
            }
            isAudio = false;
        }
	}

    public void createFan(GameObject trigger,string name,GameObject parent) {
        string[] strArray = name.Split(GlobalDefine.Separator_Para_Array);

        // A name with one part uses the defaults; otherwise parts 1 to 4 give force, length, width
        // and angle, and a parse result of -1 falls back to the default.
        if (strArray.Length == 1) {
            width = 4F;
            length = 12F;
            force = 40F;
            angle = 270F;
        }
        else {
            force = Func.parseStr(strArray[1]);
            if (force == -1) 
                force = 40;
            
            length = Func.parseStr(strArray[2]);
            if (length == -1)
                length = 12;

            width = Func.parseStr(strArray[3]);
            if (width == -1)
                width = 4;

            angle = Func.parseStr(strArray[4]);
            if (angle == -1)
                angle = 270;
        }

        force *= 1.2f;
        angleSin = Mathf.Sin(angle * Mathf.Deg2Rad);
        angleCos = Mathf.Cos(angle * Mathf.Deg2Rad);

        GameObject triggerObj = Instantiate(trigger) as GameObject;
        triggerObj.name = gameObject.name + "_trigger";
        triggerObj.transform.localScale = new Vector3(width, length, width);
        triggerObj.transform.localEulerAngles = new Vector3(angle, 0, 0);
        // The trigger's centre sits length / 2 along (cos, sin) of the angle in y and z: at 270
        // degrees and length 12 it lies 6 units back in z.
        triggerObj.transform.position = new Vector3(transform.position.x,
                                                     transform.position.y + length/ 2 * Mathf.Cos(angle * Mathf.Deg2Rad),
                                                     transform.position.z + length/ 2 * Mathf.Sin(angle * Mathf.Deg2Rad));

        GameObject fanParent = new GameObject(gameObject.name);
        fanParent.transform.parent = transform.parent;
        transform.parent = fanParent.transform;
        triggerObj.transform.parent = fanParent.transform;

        FanTrigger script = triggerObj.AddComponent<FanTrigger>();
        script.fan = this;

        GameObject par = Resources.Load("Scene/Particle/feng") as GameObject;
        particle = Instantiate(par) as GameObject;
        particle.transform.position = transform.position;
        particle.transform.eulerAngles = new Vector3(angle - 90, particle.transform.eulerAngles.y, particle.transform.eulerAngles.z);
        ParticleSystem sys = particle.GetComponent<ParticleSystem>();
        sys.startSpeed = 13;
        // Particles move at 13 units per second for length / 13 * 0.9 seconds, so they reach 0.9
        // of the length: 10.8 units for length 12.
        sys.startLifetime = length / 13 * 0.9f;
        particle.transform.parent = triggerObj.transform;
  
    }

    public void addForce()
    {
        if (GameData.isOver || GameData.isFail) 
            return;

        float alpha;
        float beta;
        // alpha is the motor's distance along the fan axis: the z gap divided by the sine, or the
        // height gap when the axis is near vertical.
        alpha = -transform.position.z + ct_motor.myMotor.motorRigidbody.transform.position.z;
        if (Mathf.Abs(angleSin)>0.05f)
            alpha /= angleSin;
        else
            alpha = ct_motor.myMotor.motorRigidbody.transform.position.y - transform.position.y;
        alpha = Mathf.Abs(alpha);

        // The push falls off linearly with distance and is clamped to 0..force. Example: force 48,
        // angle 270 and the motor 6 units behind in z give alpha 6, beta 42 and a force of about
        // (0, 0, -42).
        beta= force - alpha;
        if (beta < 0) 
            beta = 0;
        if (beta >= force) {
            beta = force;
        }
        ct_motor.myMotor.motorRigidbody.AddForce(new Vector3(0, angleCos, angleSin) * beta);
    }
}
