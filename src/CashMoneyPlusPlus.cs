/*
 * On colliding with a layer-12 object, adds 15 to the cash total, updates the label and moves that
 * object to a new random spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashMoneyPlusPlus : MonoBehaviour {

    public Text cashMoneyCount;
	private int Cashed;

	void OnCollisionEnter (Collision coll) {
        if (coll.gameObject.layer == 12) {
            Cashed += 15;
            cashMoneyCount.text = "Cash Money: $" + Cashed;
            coll.gameObject.transform.position = new Vector3 (
				Random.Range (-115, 116), 
				Random.Range (-115, 116), 0);
		}
	}
}
