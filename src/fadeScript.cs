using UnityEngine;

/// <summary>
/// Draws a full-screen texture whose alpha moves by fadeDir times fadeSpeed per second. A fade-out
/// takes 2 s and a fade-in 4 s.
/// </summary>
public class fadeScript : MonoBehaviour
{
    public Texture2D fadeOutTexture;
    public bool isFadeIn;
    int drawDepth = -1000;

    float alpha = 1.0f;
    int fadeDir = -1;
    float fadeSpeed;

    void OnGUI()
    {
        // OnGUI runs for each GUI event; alpha moves once a frame, on the repaint.
        if (Event.current.type == EventType.Repaint)
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);

        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        // The low depth draws this over other OnGUI output.
        GUI.depth = drawDepth;

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);

        // Only a fade-in removes itself. A fade-out stays opaque.
        if (isFadeIn && alpha <= 0)//for loading level fade
        {
            Destroy(gameObject);
        }
    }

    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return fadeSpeed;
    }

    void Start()
    {
        if (!isFadeIn)//for loading level fade
        {
            fadeSpeed = 0.5f;
            alpha = 0.0f;
            BeginFade(1);
        }
        else
        {
            fadeSpeed = 0.25f;
            alpha = 1.0f;
            BeginFade(-1);
        }
    }

}
