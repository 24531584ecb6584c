/*
 * Flickers the sign: after more than 10 seconds it alternates FlickerA and FlickerB every 0.1
 * seconds for six steps, then restarts the count.
 */
using UnityEngine;

public class SignFlicker : MonoBehaviour
{
    public float progress;
    public Sprite FlickerA;
    public Sprite FlickerB;
    public SpriteRenderer SignRenderer;

    // Start is called before the first frame update
    void Start()
    {
        progress = 0;
    }

    // Update is called once per frame
    void Update()
    {
        progress += Time.deltaTime;
        // Before 10 seconds the current sprite is left untouched.
        if(progress > 10)
        {
            if (progress-10 < 0.1f)
            {
                SignRenderer.sprite = FlickerA;
            }
            else if (progress-10 < 0.2f)
            {
                SignRenderer.sprite = FlickerB;
            }
            else if (progress-10 < 0.3f)
            {
                SignRenderer.sprite = FlickerA;
            }
            else if (progress-10 < 0.4f)
            {
                SignRenderer.sprite = FlickerB;
            }
            else if (progress-10 < 0.5f)
            {
                SignRenderer.sprite = FlickerA;
            }
            else if (progress-10 < 0.6f)
            {
                SignRenderer.sprite = FlickerB;
                // The reset happens only inside this band, so FlickerB stays shown through the
                // next 10-second wait.
                progress = 0;
            }
        }
    }
}
