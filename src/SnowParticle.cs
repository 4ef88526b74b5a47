/*
 * Snow effect that, once started, activates and keeps itself at a fixed offset from startTransform
 * each frame; start does nothing when DebugGame.isParticleSystemHave is false.
 */
using UnityEngine;

public class SnowParticle : BaseParticle {

    public Vector3 position = new Vector3(-5, 4, 2);

    public override void start() {
        if (!DebugGame.isParticleSystemHave) {
            return;
        }
        if (!DebugGame.isParticleSystemHave) {
            return;
        }
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position + position;
    }

    public override void end() {
        isStart = false;
        gameObject.active = false;
    }


    void Update() {
        if (isStart) {
            gameObject.transform.position = startTransform.position + position;
        }
    }
}
