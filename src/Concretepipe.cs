using UnityEngine;


public class Concretepipe : MonoBehaviour {

    public bool isIn = false;

    public GameObject hideObj;
    public GameObject pipeTrigger;

    public void addMessage(GameObject trigger) {

        pipeTrigger = Instantiate(trigger) as GameObject;

        pipeTrigger.transform.position = transform.position;
        pipeTrigger.transform.rotation = transform.rotation;
        pipeTrigger.transform.localScale  = transform.localScale;
        
        pipeTrigger.name = gameObject.name + "_trigger";
        // Example: localScale (10, 10, 20) with lossy z 20 gives a trigger scaled (2, 2, 13).
        pipeTrigger.transform.localScale = new Vector3(transform.localScale.x * 0.2f, transform.localScale.y * 0.2f, transform.lossyScale.z * 0.65f);
        pipeTrigger.transform.parent = gameObject.transform;


        ConcretepipeTrigger script = pipeTrigger.AddComponent<ConcretepipeTrigger>();

        script.pipe = this;

        hideObj = Func.resourceLoad("Scene/DecomposeScene/prefabs/daoju/teshu/shuiniguan");
        hideObj = Instantiate(hideObj) as GameObject;
        hideObj.transform.position = transform.position;
        hideObj.transform.localScale = transform.localScale;
        hideObj.transform.rotation = transform.rotation;
        hideObj.active = false;
        hideObj.transform.parent = transform;
    }

    public void motorIsIn() {
        if (!isIn) {
            isIn = true;
            gameObject.renderer.enabled = false;
            hideObj.active = true;
        }
    }

    public void motorIsOut() {
        if (isIn) {
            isIn = false;
            gameObject.renderer.enabled = true;
            hideObj.active = false;
        }
    }

    /// <summary>
    /// Unlike motorIsOut, reset restores the visible pipe whatever isIn was.
    /// </summary>
    public void reset() {
        isIn = false;

        gameObject.renderer.enabled = true;
        hideObj.active = false;
    }

}
