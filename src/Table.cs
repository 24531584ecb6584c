/*
 * Animates a table by swapping SpriteA and SpriteB in a 0.3-second cycle and, unless disablefloat
 * is set, bobbing its local y along a sine of elapsed time between -1 and 1.
 */
using UnityEngine;

public class Table : MonoBehaviour
{
    public float progress;
    public Sprite SpriteA;
    public Sprite SpriteB;
    public SpriteRenderer TableRenderer;
    public float sineprog;
    public bool disablefloat;

    // Start is called before the first frame update
    void Start()
    {
        // Any start value of 0.3 or more is reset to 0 on the first Update.
        progress = Random.Range(0.0f, 100f);
    }

    // Update is called once per frame
    void Update()
    {
        progress += Time.deltaTime;
        if (disablefloat == false)
        {
            sineprog += Time.deltaTime;
            Vector3 p = transform.localPosition;
            p.y = Mathf.Sin(sineprog);
            transform.localPosition=p;
        }
        if(progress < 0.15f)
        {
            TableRenderer.sprite = SpriteA;
        }
        else if (progress < 0.3f)
        {
            TableRenderer.sprite = SpriteB;
        }
        else
        {
            progress = 0.0f;
        }
    }
}
