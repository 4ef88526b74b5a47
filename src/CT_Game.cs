/*
 * Drives one run of a level. Start calls init, which begins either a fresh run or a restart from a
 * checkpoint, and commonInit then builds the biker, motor, scene and UI. A fresh run waits 0.5
 * seconds before the ready sequence, and Update calls playerStart once ct_getReady reports ready.
 * gameEnd stops the vehicle, fires the finish launchers and shows results after 2.5 seconds, while
 * reset returns each listed subsystem to its initial state.
 */
using UnityEngine;

public class CT_Game : MonoBehaviour {

    public Controler controler;
    public BuildScenes scene;

    public bool isGetReady = false;
    public bool isStart = false;
    void Start() {
        init();
        GameData.isAllScreen = true;
        Platform.soundFlurrySend("music : " + FileData.music + "  sound : " + FileData.sounds + ".  Screen : " + Screen.width + "  " + Screen.height);
    }

    public void reset() {
        isStart = false;
        isGetReady = false;
        controler.myAudio.reset();
        controler.teachUI.reset();

        controler.ct_bikerAnimation.reset();

        controler.ct_checkPoint.reset();
        controler.ct_coin.reset();

        controler.ct_particle.reset();

        controler.followMotor.flameShake.reset();

        controler.ct_motor.reset();

        controler.ct_biker.reset();


        controler.ct_start.reset();

        controler.ct_motorCheck.reset();
        controler.ct_end.reset();
        controler.ct_result.reset();
        controler.ct_getReady.reset();

        controler.ct_acceleration.reset();

        scene.reset();
        controler.gamingDisplayUI.reset();
        controler.gamingClickUI.reset();

        controler.resultDisplayUI.reset();
        controler.pauseDisplayUI.reset();

        controler.dieClickUI.reset();

        controler.followMotor.reset();
        controler.ct_motor.motorBiker.reset();
    }

    public void init() {
        // The level number counts 15 per big map and starts at 1: big map 1 with small map 2
        // reports level 18.
        Platform.startGameFlurrySend("start level:" + (GameData.bigMapIndex * 15 + 1 + GameData.smallMapIndex) + " use car : " + GameData.motorIndex + "  modeIsGravity : " + GameData.isGravity);
        controler.myAudio.stopAllSound();

        controler.loadingUI.desert = 1;
        controler.loadingUI.unDisplayLoading();

        isStart = false;
        isGetReady = false;

        // isStartPlay selects a fresh run; otherwise the clock is shifted back by the checkpoint
        // reach time and the ready sequence ends at once.
        if (GamingStorageData.isStartPlay) {
            gameStart();
        }
        else {
            gameRestart();
            controler.ct_getReady.endReady();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect(); 
    }

  

    public void gameStart() {
        GamingStorageData.init(Time.time);
        commonInit();
    }

    public void gameRestart() {
        GamingStorageData.init(Time.time - GamingStorageData.checkPointReachTime);
        controler.gamingDisplayUI.extraAddTime();
        commonInit();
    }

    void commonInit() {
        FileData.init();
        controler.commonClickUI.display();
        controler.ct_biker.init();
        controler.ct_motor.init();

        scene.sceneBuildInit();

        // checkPointIndex starts at 1, and 0 means none: index 2 takes checkPoints[1], and an
        // index beyond the list is ignored.
        if (GameData.checkPointIndex != 0 && GameData.checkPointIndex <= controler.ct_checkPoint.checkPointList.Count) {
            Transform[] checkPoints = (Transform[])controler.ct_checkPoint.checkPointList.ToArray(typeof(Transform));
            GamingStorageData.checkPointStartPosition = checkPoints[GameData.checkPointIndex - 1].position;
        }

        controler.ct_motor.motorBiker.create();
        controler.ct_mission.init();
        
        controler.gamingDisplayUI.initUIOnce();
        controler.gamingDisplayUI.initUI();
        controler.ct_lightMapping.lightMappingStart();
        controler.followMotor.lerpStart();
        // On a restart isGetReady is set here, so the ready check in Update is skipped.
        if (GamingStorageData.isStartPlay) {
            Invoke("startReady",0.5f);
        }
        else {
            isGetReady = true;
        }
    }

    public void startReady() {
        controler.ct_getReady.startReady();
    }

    void Update() {

        // Polls the ready sequence each frame until it reports ready, then sets isGetReady so that
        // playerStart runs once.
        if (!isGetReady) {
            if (controler.ct_getReady.isReady) {
                playerStart();
                isGetReady = true;
            }
        }

        if (!GameData.isOver && !GameData.isFail  && isStart) {
            controler.gamingDisplayUI.initUI();
        }

        if (Input.GetKeyDown(KeyCode.F9)) {
            controler.ct_result.resultSetUnDisplayUI();
            controler.ct_result.result();
        }
    }

    public void playerStart() {
        isStart = true;
        if (GamingStorageData.isStartPlay) {
            GamingStorageData.startTime = Time.time;
        }
        else {
            // Example: reach time 30, retryExtraTime 5 and now 100 give startTime 65, and the
            // reach time becomes 35, so a retry adds its extra time to the clock.
            GamingStorageData.startTime = Time.time - GamingStorageData.checkPointReachTime - AdjustData.retryExtraTime;
            GamingStorageData.checkPointReachTime = Time.time - GamingStorageData.startTime;
        }


        controler.followMotor.start();

    }

    public void gameEnd() {
        // Ignored after a fail, so isOver is not set on a failed run.
        if (GameData.isFail) {
            return;
        }
        GameData.isOver = true;
        GamingStorageData.countMessage();
        controler.ct_motor.myMotor.brakeCoefficient = 0.25F;
        controler.ct_biker.myBiker.stop();
        controler.ct_bikerAnimation.gravityOver();
        controler.ct_motor.stop();
        controler.ct_end.lanucherStartLanuch();
        controler.myAudio.over();
        scene.result();
        scene.hideSth();
        controler.gamingClickUI.over();
        controler.gamingDisplayUI.reachCheckPoint(GamingStorageData.checkPointMaxIndex+2,false);
        controler.gamingDisplayUI.over();
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_CHEER_UP);

        controler.ct_result.resultSetUnDisplayUI();
        controler.followMotor.resultAnimation();

        // Results appear after 2.5 seconds, when resutUIDisplay also fires the stop trigger that
        // CT_End built.
        Invoke("resutUIDisplay",2.5f);
    }

    public void resutUIDisplay() {
        controler.ct_result.result();
        controler.ct_end.stopMotorTrigger.trigger();
    }

    public void reachCheckPoint(Transform tran) {
        if (GameData.isFail) {
            return;
        }
        int index = controler.ct_checkPoint.compareCheckPoint(tran);
        // Only a checkpoint later than the best one reached refreshes progress; revisiting an
        // earlier checkpoint or the same one changes nothing.
        if (index > GamingStorageData.checkPointMaxIndex) {
            GamingStorageData.checkPointRefresh(index,tran.position);
            controler.gamingDisplayUI.reachCheckPoint(GamingStorageData.checkPointMaxIndex+1,true);
        }
    }
}
