using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept across scenes on the first scene's object that also holds SoundEffectsHelper and cbPageAd.
/// LoadLevel fades to a colour, loads the scene and fades back; a call during a fade is ignored.
/// </summary>
public class AutoFade : MonoBehaviour {

	public static AutoFade inst;

	Texture2D fadeTexture;
	Color fadeColour;
	float alpha;
	bool isFading;

	void Awake () {
		inst = this;
		fadeTexture = Texture2D.whiteTexture;
		DontDestroyOnLoad(gameObject);
	}

	public void LoadLevel (string levelName, float fadeOutTime, float fadeInTime, Color colour) {
		if (isFading) return;
		StartCoroutine(Fade(levelName, fadeOutTime, fadeInTime, colour));
	}

	public void JustLoadLevel (string levelName) {
		SceneManager.LoadScene(levelName);
	}

	public void gmShowAd () {
		GetComponent<cbPageAd>().ShowAd();
	}

	IEnumerator Fade (string levelName, float fadeOutTime, float fadeInTime, Color colour) {
		isFading = true;
		fadeColour = colour;
		while (alpha < 1f) {
			alpha = Mathf.Clamp01(alpha + Time.deltaTime / fadeOutTime);
			yield return null;
		}
		// The scene loads at the end of this frame; the fade back starts in the new scene.
		SceneManager.LoadScene(levelName);
		yield return null;
		while (alpha > 0f) {
			alpha = Mathf.Clamp01(alpha - Time.deltaTime / fadeInTime);
			yield return null;
		}
		isFading = false;
	}

	void OnGUI () {
		if (alpha <= 0f) return;
		GUI.color = new Color(fadeColour.r, fadeColour.g, fadeColour.b, alpha);
		GUI.depth = -1000;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
