/*
 * Moves the player sprite once the game has started. A and D accelerate it sideways, and space
 * thrusts it upward with the flame object shown, while gravity pulls it down otherwise. Velocity
 * builds up across frames and is applied as a translation, then the position is clamped to x ±9
 * and y ±6, zeroing speed on the clamped axis.
 */
using UnityEngine;

public class Astronaut : MonoBehaviour
{
    public float speedX;
    public float speedY;
    public GameObject flame;
    public float DOWNSPEED = 1.0f;
    public float UPSPEED = 1.0f;
    public float XSPEED = 4f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves or changes until GameController's start input sets GameStarted.
        if(GameController.Instance.GameStarted == false)
        {
            return;
        }

        if (Input.GetKey("a"))
        {
            // Holding a key adds speed each frame instead of setting it, and the sign of the x
            // scale mirrors the sprite toward the pressed direction.
            speedX-= Time.deltaTime*XSPEED;
            Vector3 s = transform.localScale;
            s.x = -0.2075613f;
            transform.localScale = s;
        }
        if (Input.GetKey("d"))
        {
            speedX += Time.deltaTime * XSPEED;
            Vector3 s = transform.localScale;
            s.x =  0.2075613f;
            transform.localScale = s;
        }
        if (Input.GetKey("space"))
        {
            speedY += Time.deltaTime * UPSPEED;
            flame.SetActive(true);
        }
        else
        {
            speedY -= Time.deltaTime * DOWNSPEED;
            flame.SetActive(false);
        }

        // speedX and speedY are not multiplied by deltaTime here, so they act as distances per
        // frame.
        transform.Translate(speedX,speedY,0);

        if(transform.position.y < -6)
        {
            Vector3 p = transform.position;
            p.y = -6;
            speedY = 0;
            transform.position = p;
        }
        if (transform.position.y > 6)
        {
            Vector3 p = transform.position;
            p.y = 6;
            speedY = 0;
            transform.position = p;
        }

        if (transform.position.x > 9)
        {
            Vector3 p = transform.position;
            p.x = 9;
            speedX = 0;
            transform.position = p;
        }
        if (transform.position.x < -9)
        {
            Vector3 p = transform.position;
            p.x = -9;
            speedX = 0;
            transform.position = p;
        }
    }
}
