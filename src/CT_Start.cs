/*
 * Attaches a StartLight to the start gate's light object, wires its "xia" and "shang" children as
 * its down and up parts, and hands it to ct_getReady; reset destroys startTransform.
 */
using UnityEngine;

public class CT_Start : MonoBehaviour {
    public Transform startTransform;
    public GameObject line;
    public GameObject lineClone;

    public RaycastHit tmpInfo;

    public int frame = 0;

    public void reset() {
        Destroy(startTransform.gameObject);
    }

    public void load(Controler controler,GameObject startObj) {
        GameObject light = null;
        // Iterating a Transform visits its direct children, and this loop keeps the last one; a
        // startObj with no children leaves light null.
        foreach (Transform tran in startObj.GetComponentInChildren<Transform>()) {

            light = tran.gameObject;
        }

        StartLight startLight = light.AddComponent<StartLight>();
        startLight.controler = controler;
        foreach (Transform tran2 in light.GetComponentInChildren<Transform>()) {

            if (tran2.name.Equals("xia")) {
                startLight.downObj = tran2.gameObject;
            }
            if (tran2.name.Equals("shang")) {
                startLight.upObj = tran2.gameObject;
            }
        }
        startLight.init();
        controler.ct_getReady.startLight = startLight;
    }


}
