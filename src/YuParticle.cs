/*
 * Effect that, once started, activates, plays its particle system and follows startTransform at a
 * fixed offset each frame until end deactivates it.
 */
using UnityEngine;

public class YuParticle : BaseParticle {
    public Vector3 position = new Vector3(4, 2.5f, 2);

    public override void start() {
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position + position;
        particleSystem.Play();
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
