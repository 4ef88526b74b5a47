/*
 * Runs one coin: it spins and animates while the motor is within 30 units in z. On contact with
 * the motor or biker layer it counts the pickup and marks its slot in
 * GamingStorageData.pickUpCoin, then on a later frame hides the gold, shows the particle and
 * updates the UI. CT_Coin sets index, which ties the coin to its slot in the stored lists.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public Controler controler;
    public GameObject gold;
    public ParticleSystem particle;
    public int index;
    public GUITexture coin;
    public Camera mainCamera;
    public Vector3 nowScale;
    public Vector3 nowPosition;
    public float startTime = 0f;
    public bool isReach = false;
    public bool isDie = false;

	void Start () {
        particle.gameObject.active = false;
	}
	
	void Update () {

        if (isDie) {
            return;
        }

        if (GameData.isFail) {
            if (isReach == true) {
                gold.active = false;
            }
            return;
        }

        if (controler.ct_pause.myState == CT_Pause.STATE.pause)
            return;


        if (mainCamera == null) {
            mainCamera = controler.followMotor.camera;
        }

        // coinStart runs on every frame in range, so the coin turns 10 degrees per frame there.
        if (Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.transform.position.z - gold.transform.position.z) < 30 && !isReach) {
            coinStart();
        }

        // OnTriggerEnter sets startTime, so this is true from the next frame on; pickUpCoin sets
        // isDie, so the block runs only once.
        if (isReach == true && Time.time - startTime > 0f) {
            pickUpCoin();
            controler.gamingDisplayUI.pickUpCoin(index, true);
        }

  
	}


    void OnTriggerEnter(Collider other) {
        if (!GameData.isOver && !GameData.isFail && !isReach && !isDie) {
            if (other.gameObject.layer == LayerMask.NameToLayer("motor") || other.gameObject.layer == LayerMask.NameToLayer("biker")) {
                GamingStorageData.getCoinCount++;
                isReach = true;
                nowPosition = gold.transform.position;
                nowScale = gold.transform.localScale;
                startTime = Time.time;
                // The stored list must already hold an entry at index; CT_Coin.setIndex fills it
                // when it is empty.
                GamingStorageData.pickUpCoin[index] = true;
                controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_PICKUP);
            }
        }
    }
 
    public void coinStart() {
        transform.Rotate(Vector3.up, 10);
        animation.Play("CoinModelAnimation");

    }

    public float getCurveData(float[] curve, float time) {

        // Samples run at 60 per second, clamped to 0..59: time 0.5 reads curve[30] and time 2
        // reads curve[59], so curve needs at least 60 entries.
        int index = (int)(time * 60);
        if (index < 0)
            index = 0;
        if (index > 59 )
            index = 59;

        return curve[index];
    }

    public bool checkIsPickUp(System.Collections.Generic.List<bool> list) {
        if (list.Count == 0)
            return false;

        return list[index];
    }


    public void pickUpCoin() {
        particle.gameObject.active = true;
        gold.active = false;
        isDie = true;
    }
}
