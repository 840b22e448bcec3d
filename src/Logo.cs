/*
 * Resets the static menu flags to a starting state, keeps the screen awake and stores the aspect
 * ratio relative to 1.5; after five seconds it starts a fade to the menu scene.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

    float secondsPassed;

    public static float aspect, scalingFact;

    void Start ()
    {
        Menu.isTutMenu = true;
        Menu.isMenu = false;
        Menu.isMenu2 = false;
        Menu.isMenu3 = false;
        Menu.isTourn = false;
        Menu.is6Nat = false;
        Menu.isRC = false;
        Menu.isLions = false;
        Menu.matchNumber = 0;
        Menu.isGUIPlayerReady = true;
        GameManager.isPractice = false;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        float ratio = 1.5f;
        aspect = (float) Screen.width / (float) Screen.height;
        // A 1920x1080 screen gives aspect 1.78 and scalingFact about 1.19.
        scalingFact = aspect / ratio;

    }

	void FixedUpdate () 
    {
        secondsPassed += Time.deltaTime;

        if (secondsPassed > 5f)
            AutoFade.inst.LoadLevel ("menu", 0.75f, 0.5f, Color.black);
    }
}
