/*
 * Loops the flame sprite through three frames of 0.1 seconds each.
 */
using UnityEngine;

public class flame : MonoBehaviour
{
    public float progress;
    public SpriteRenderer FlameRenderer;
    public Sprite FlameFrame1;
    public Sprite FlameFrame2;
    public Sprite FlameFrame3;

    // Start is called before the first frame update
    void Start()
    {
        progress = 0;
    }

    // Update is called once per frame
    void Update()
    {
        progress += Time.deltaTime;
        if (progress < 0.1f)
        {
            FlameRenderer.sprite = FlameFrame1;
        }
        else if (progress < 0.2f)
        {
            FlameRenderer.sprite = FlameFrame2;
        }
        else if (progress < 0.3f)
        {
            FlameRenderer.sprite = FlameFrame3;
        }
        else
        {
            // The reset frame keeps FlameFrame3 shown for one extra frame before the next update
            // shows FlameFrame1.
            progress = 0;
        }
    }
}
