/*
 * When the biker or motor enters, sets GameData.isInSea and breaks the motor and biker apart
 * through ct_biker.motorBiker.
 */
using UnityEngine;

public class SeaTrigger : MonoBehaviour {

    public Controler controler;

    void OnTriggerEnter(Collider collider) {

        if (collider.gameObject.layer 
            == LayerMask.NameToLayer("biker")
            || collider.gameObject.layer == LayerMask.NameToLayer("motor")) {
                GameData.isInSea = true;
                controler.ct_biker.motorBiker.breakUp();

        }

    }

}
