/*
 * Plays one-shot sound effects through the static Instance. Each Make…Sound method plays its clip
 * only while isSoundOn is set, and passes MakeSound a fixed depth for placing the clip near the
 * camera.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour {
	public static SoundEffectsHelper Instance;
	public bool isSoundOn, isMusicOn;       //sound/music on/off
	public AudioClip hitSound, cheerSound, whistleSound, kickSound, winSound, clickSound;


	//make sounds as singles
	void Awake() {
		// A second copy logs an error but still replaces Instance, so the last one to wake is
		// used.
		if (Instance != null) {
			Debug.LogError("Multiple instances of SoundEffectsHelper!");
		}
		isSoundOn = true;
		isMusicOn = true;
		Instance = this;
	}

	//sound effects called in game
	public void MakeHitSound() {
		if (isSoundOn) {
			this.MakeSound(hitSound, 15f);
		}
	}
	public void MakeCheerSound() {
		if (isSoundOn) {
			this.MakeSound(cheerSound, 10f);
		}
	}
	public void MakeWhistleSound() {
		if (isSoundOn) {
			this.MakeSound(whistleSound, 7.5f);
		}
	}
	public void MakeWinSound() {
		if (isSoundOn) {
			this.MakeSound(winSound, -17f);
		}
	}
	public void MakeKickSound() {
		if (isSoundOn) {
			this.MakeSound(kickSound, -18.5f);
		}
	}
	public void MakeClickSound() {
		if (isSoundOn) {
			this.MakeSound(clickSound, -20f);
		}
	}
	//play sounds in specific locations toward top of game view
	private void MakeSound(AudioClip originalClip, float vol) {
		// The vol argument becomes the z coordinate of the play point, so it sets distance from
		// the camera rather than volume directly.
		Vector3 camPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, vol);
		AudioSource.PlayClipAtPoint(originalClip, camPos);
	}
}
