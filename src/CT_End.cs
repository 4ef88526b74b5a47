/*
 * Builds the level's finish area under endTransform: a line and a door tilted to the ground, eight
 * firework launchers, ten side pieces and the two end triggers, with the props placed on the
 * ground by raycasts. The build is deferred through frame: loadLanuch sets it to 1, and Update
 * calls loadLanuchTrue two Updates later. At the finish, lanucherStartLanuch fires the launchers
 * two at a time and startLanch continues from smallLanucherIndex. reset destroys endTransform and
 * everything parented to it.
 */
using UnityEngine;

public class CT_End : MonoBehaviour {

    public Transform endTransform;
    public EndTrigger endTrigger;
    public Controler controler;

    public GameObject lineClone;
    public GameObject doorClone;

    public GameObject smallLanuchBase;
    public GameObject line;
    public GameObject door;

    public GameObject[] lanuchSideBase = new GameObject[10];
    public GameObject[] lanuchSide = new GameObject[10];
    public GameObject[] smallLanucher = new GameObject[8];
    public int smallLanucherIndex = 0;

    public RaycastHit tmpInfo;
    public StopMotorTrigger stopMotorTrigger;

    public int frame = 0;

    public void reset() {
        smallLanucherIndex = 0;
        Destroy(endTransform.gameObject);
    }

    void Update() {
        // Once frame passes 3, Update does nothing until loadLanuch sets frame back to 1; from 1,
        // the build runs on the second Update, when frame reaches 2.
        if (frame > 3) {
            return;
        }
        if (frame == 2) {
            loadLanuchTrue();
        }
        frame ++;

    }

    public void loadLanuchTrue() {
        Vector3 point = endTransform.position;
        Vector3 leftPoint = Vector3.zero;
        Vector3 rightPoint = Vector3.zero;

        // Both rays start 10 units above the end point, 2.6 units to either side in x, and hit
        // only layer 0 within 100 units; a miss leaves that point at Vector3.zero.
        if (Physics.Raycast(point + new Vector3(2.6f, 10, 0), Vector3.down, out tmpInfo, 100, 1)) {

            leftPoint = tmpInfo.point;
        }

        if (Physics.Raycast(point + new Vector3(-2.6f, 10, 0), Vector3.down, out tmpInfo, 100, 1)) {
            rightPoint = tmpInfo.point;
        }

        // On this map the right point takes the left point's height, so the angle below becomes 0.
        if (GameData.bigMapIndex == 1 && Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 5) {
            rightPoint = new Vector3(rightPoint.x, leftPoint.y, rightPoint.z);
        }

        // The line's tilt comes from the ground slope between the two side points, converted to
        // degrees.
        float angle = Mathf.Atan((rightPoint.y - leftPoint.y) / (rightPoint.x - leftPoint.x));
        // Example: left y 1.0 and right y 1.52 over an x gap of -5.2 give atan(-0.1), about -5.7
        // degrees.
        angle = Mathf.Rad2Deg * angle;

        lineClone = Instantiate(line) as GameObject;
        lineClone.transform.position = (leftPoint + rightPoint) / 2;
        lineClone.transform.localEulerAngles = new Vector3(0, 0, angle);
        // The clone has no parent yet, so localPosition is its world position; this moves it 0.2
        // units down along its own tilted up axis.
        lineClone.transform.localPosition -= lineClone.transform.TransformDirection(new Vector3(0, 0.2f, 0));
        lineClone.transform.parent = endTransform;

        doorClone = Instantiate(door) as GameObject;
        doorClone.transform.position = (leftPoint + rightPoint) / 2;
        doorClone.transform.localEulerAngles = new Vector3(270, 0, angle);
        doorClone.transform.parent = endTransform;

        // Launchers alternate sides by parity, and integer i / 2 pairs them at z offsets 3.7, 7.7,
        // 11.7 and 15.7; their particles stay stopped until fired.
        for (int i = 0; i < 8; i++) {

            smallLanucher[i] = Instantiate(smallLanuchBase) as GameObject;
            if (i % 2 == 0) {

                smallLanucher[i].transform.position = endTransform.position + new Vector3(2.6f, 0.225f, (i / 2) * 4 + 3.7f);
            }
            else {
                smallLanucher[i].transform.position = endTransform.position + new Vector3(-2.6f, 0.225f, (i / 2) * 4 + 3.7f);
            }
            smallLanucher[i].GetComponent<OverParticle>().myParticleSystem.Stop();
            smallLanucher[i].GetComponent<OverParticle>().spark.Stop();
            setRightPosition(smallLanucher[i]);
            smallLanucher[i].transform.parent = endTransform;
        }

        // Side pieces use the same layout, with offsets from 1.5 to 17.5 in steps of 4 and one
        // copy per lanuchSideBase entry.
        for (int i = 0; i < 10; i++) {

            lanuchSide[i] = Instantiate(lanuchSideBase[i]) as GameObject;
            if (i % 2 == 0) {
                lanuchSide[i].transform.position = endTransform.position + new Vector3(2.6f, 0.2F, (i / 2) * 4 + 1.5f);
            }
            else {
                lanuchSide[i].transform.position = endTransform.position + new Vector3(-2.6f, 0.2F, (i / 2) * 4 + 1.5f);
            }
            setRightPosition(lanuchSide[i]);
            lanuchSide[i].transform.parent = endTransform;
        }
    }

    public void loadLanuch() {
        frame = 1;
    }

    /// <summary>
    /// Moves obj onto the layer 0 surface below a point 10 units above it; with no hit, the
    /// position is unchanged.
    /// </summary>
    public void setRightPosition(GameObject obj) {

        Vector3 lanuchPosition = obj.transform.position;
        if (Physics.Raycast(lanuchPosition + new Vector3(0f, 10, 0), Vector3.down, out tmpInfo, 100, 1)) {
            lanuchPosition = tmpInfo.point;
        }
        obj.transform.position = lanuchPosition;
    }

    /// <summary>
    /// Fires the first pair, then schedules three startLanch calls half a second apart, which fire
    /// pairs 2-3, 4-5 and 6-7.
    /// </summary>
    public void lanucherStartLanuch() {
        for (int i = 0; i < 2; i++) {
            smallLanucher[i].GetComponent<OverParticle>().myParticleSystem.Play();
            smallLanucher[i].GetComponent<OverParticle>().spark.Play();
        }
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_FIRE_WORK);
        smallLanucherIndex += 2;
        Invoke("startLanch", 0.4f);
        Invoke("startLanch", 0.9f);
        Invoke("startLanch", 1.4f);
    }



    public void startLanch() {
        // Once all eight launchers are lit, extra calls play nothing.
        if (smallLanucherIndex >= 8) {
            return;
        }
        for (int i = smallLanucherIndex; i < smallLanucherIndex + 2; i++) {
            smallLanucher[i].GetComponent<OverParticle>().myParticleSystem.Play();
            smallLanucher[i].GetComponent<OverParticle>().spark.Play();
        }
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_FIRE_WORK);
        smallLanucherIndex += 2;
    }

    /// <summary>
    /// Makes two copies of trigger: an EndTrigger at the end point and a StopMotorTrigger 4 units
    /// further along z. Both are parented to endTransform and given the game controller.
    /// </summary>
    public void createTrigger(GameObject trigger) {

        GameObject triggerObj = Instantiate(trigger) as GameObject;
        triggerObj.name = gameObject.name + "_trigger";
        triggerObj.transform.parent = endTransform;

        endTrigger = triggerObj.AddComponent<EndTrigger>();
        endTrigger.createTrigger(endTransform.position);
        endTrigger.ct_game = controler.ct_game;

        ///StopMotorTrigger
        GameObject triggerObjToStopMotor = Instantiate(trigger) as GameObject;
        triggerObjToStopMotor.name = gameObject.name + "_trigger_motorStop";
        triggerObjToStopMotor.transform.parent = endTransform;

        stopMotorTrigger = triggerObjToStopMotor.AddComponent<StopMotorTrigger>();

        stopMotorTrigger.createTrigger(endTransform.position + new Vector3(0, 0, 4));
        stopMotorTrigger.ct_game = controler.ct_game;
        
    }



}
