/*
 * Returns the flag to its starting pose on restarts and, once per conversion, shows one of two
 * cloth children with its random vertical acceleration set to ten times PlayInput.windDir.
 */
using UnityEngine;

public class Flag : MonoBehaviour {

	Vector3 thisPos;
	Quaternion thisRot;
	bool doOnce;
	Transform cloth_1;
	Transform cloth_2;

	void Start (){
		doOnce = false;
		thisPos = transform.position;
		thisRot = transform.rotation;
		cloth_1 = gameObject.transform.Find ("cloth1");
		cloth_2 = gameObject.transform.Find ("cloth2");
		// Both cloth children must exist; cloth2 starts hidden.
		cloth_2.gameObject.SetActive (false);
	}

	void Update () {
		if (GameManager.isRestart || GameManager.isKickReStart) {
			transform.position = thisPos;
			transform.rotation = thisRot;
			doOnce = false;
		}
		if (GameManager.isConversion && !doOnce) {
			// Zero or negative wind uses cloth1, with gravity only when calm. Positive wind uses
			// cloth2 and leaves its gravity unchanged. doOnce holds until the next restart, so
			// later wind changes are not shown.
			if (PlayInput.windDir <= 0) {
				cloth_2.gameObject.SetActive (false);
				cloth_1.gameObject.SetActive (true);
				Vector3 temp = cloth_1.gameObject.GetComponent<Cloth> ().randomAcceleration;
				temp.y = PlayInput.windDir * 10f;
				cloth_1.gameObject.GetComponent<Cloth>().randomAcceleration = temp;
				if (PlayInput.windDir == 0) {
					cloth_1.gameObject.GetComponent<Cloth> ().useGravity = true;
				} else {
					cloth_1.gameObject.GetComponent<Cloth> ().useGravity = false;
				}
			} else {
				cloth_1.gameObject.SetActive (false);
				cloth_2.gameObject.SetActive (true);
				Vector3 temp = cloth_2.gameObject.GetComponent<Cloth> ().randomAcceleration;
				temp.y = PlayInput.windDir * 10f;
				cloth_2.gameObject.GetComponent<Cloth> ().randomAcceleration = temp;
			}
			doOnce = true;
		}
	}
}
