/*
 * Gives every object tagged spec a random opaque colour at start, then saves a numbered screenshot
 * to a fixed folder each time space is pressed.
 */
using UnityEngine;

public class TakePic : MonoBehaviour {
	GameObject[] gameOnlookers;
	int picNum;

	// Use this for initialization
	void Start () {
		gameOnlookers = GameObject.FindGameObjectsWithTag("spec");
		foreach(GameObject item in gameOnlookers) {
			item.GetComponent<Renderer> ().material.color = new Color(Random.value, Random.value, Random.value, 1.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("space")) {
			Application.CaptureScreenshot("/Users/devuser/Documents/Me/unity/SCREENS/pics/" + picNum.ToString() + ".png");
			// The counter restarts at 0 each run, so earlier files with the same numbers get
			// overwritten.
			picNum++;
		}
	}
}
