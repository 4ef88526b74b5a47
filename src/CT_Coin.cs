/*
 * Keeps the level's coin Transforms, orders them by z, and numbers their "gold" children in that
 * order while restoring pickup state from GamingStorageData. sortCoin must run after coinList is
 * filled, and it creates the stored pickup lists when they are empty.
 */
using UnityEngine;
using System.Collections;

public class CT_Coin : MonoBehaviour {

    public ArrayList coinList = new ArrayList();

    public void reset() {
        coinList.Clear();
    }

    public void sortCoin() {
        if (coinList.Count == 0)
            return;

        // Bubble sort ascending by z: each outer pass moves the largest remaining z to the end, so
        // z values 5, 2, 9 end as 2, 5, 9 and get indices 0, 1, 2.
        Transform[] coinArray = (Transform[])coinList.ToArray(typeof(Transform));
        int i;
        int j;

        for (i = coinArray.Length - 1; i > 0; i--) {
            for (j = 0; j < i; j++) {
                if (coinArray[j].position.z >= coinArray[j + 1].position.z) {
                    Transform tempTran = coinArray[j];
                    coinArray[j] = coinArray[j + 1];
                    coinArray[j + 1] = tempTran;
                }
            }
        }

        coinList.Clear();
        for (i = 0; i < coinArray.Length; i++) {
            coinList.Add(coinArray[i]);
        }
        setIndex();
    }

    void setIndex() {
        Transform[] coinArray = (Transform[])coinList.ToArray(typeof(Transform));
        int i;
        for (i = 0; i < coinArray.Length; i++) {

            // GetComponentInChildren finds the coin's own Transform first, so iterating that
            // Transform visits the coin's direct children.
            foreach (Transform tran in coinArray[i].GetComponentInChildren<Transform>()) {
                if (tran.name.Contains("gold")) {
                    tran.GetComponent<Coin>().index = i;
                    if (tran.GetComponent<Coin>().checkIsPickUp(GamingStorageData.checkPointPickUpCoin)) {
                        tran.GetComponent<Coin>().pickUpCoin();
                    }
                }
            }
        }

        // An empty list means there is no stored state, so checkIsPickUp returned false above and
        // both lists now get one false entry per coin.
        if (GamingStorageData.checkPointPickUpCoin.Count == 0) {
            for (i = 0; i < coinArray.Length; i++) {
                GamingStorageData.checkPointPickUpCoin.Add(false);
                GamingStorageData.pickUpCoin.Add(false);
            }
        }
    }
}
