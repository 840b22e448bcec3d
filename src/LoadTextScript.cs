/*
 * Animates a loading label by cycling it through two, three and one dots every 0.6 seconds of
 * frame time, and shows a success or failure message for an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadTextScript : MonoBehaviour
{

    public Text loadText, adText;

    float loadCounter;
    int whichLoadText;

    void Update ()
    {
        loadCounter += Time.deltaTime;

        if (loadCounter >= 0.6f)
        {
            if (whichLoadText == 0)
            {
                loadText.text = "Loading . .";
                whichLoadText++;
            }
            else if (whichLoadText == 1)
            {
                loadText.text = "Loading . . .";
                whichLoadText++;
            }
            else if (whichLoadText == 2)
            {
                loadText.text = "Loading .";
                whichLoadText = 0;
            }

            // Resetting to zero rather than subtracting 0.6 discards any overshoot, so each step
            // waits at least 0.6 seconds.
            loadCounter = 0f;
        }
    }

    public void SetAdText (bool isSuccess)
    {
        if (isSuccess) adText.text = "Thank you!";
        else adText.text = "Ad failed to load";
    }
}
