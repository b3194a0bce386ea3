/*
 * Spawns three copies of the cashMoney prefab when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashMoney : MonoBehaviour {

	public GameObject cashMoney;

	void Start () {
		for (int i = 0; i < 3; i++) {
			// Integer Random.Range excludes its maximum, so x and y fall from -115 to 115.
			Instantiate (cashMoney, new Vector3 (
				Random.Range (-115, 116),
				Random.Range (-115, 116), 0),
				transform.rotation);
		}
	}
}
