/*
 * A food item flies from its spawn point toward a random point near the screen centre, cooks while
 * it overlaps an object named "flame", and shows one of four sprites by doneness. When it leaves
 * the play area it is graded: doneness in [0.5, 1) adds a point with "PERFECT!", any other band
 * takes a life with a red message, and the item then destroys itself.
 */
using UnityEngine;

public class Food : MonoBehaviour
{
    
    public Vector3 targetPos;
    public Vector3 dir;
    public float Doneness;
    public SpriteRenderer FoodRenderer;
    public Sprite ActiveSprite1;
    public Sprite ActiveSprite2;
    public Sprite ActiveSprite3;
    public Sprite ActiveSprite4;
    public Sprite VariantASprite1;
    public Sprite VariantASprite2;
    public Sprite VariantASprite3;
    public Sprite VariantASprite4;
    public Sprite VariantBSprite1;
    public Sprite VariantBSprite2;
    public Sprite VariantBSprite3;
    public Sprite VariantBSprite4;
    public float SPEED=0.2f;
    public float COOKSPEED = 0.2f;
    public bool wasonscreen;

    // Start is called before the first frame update
    void Start()
    {
        SetUp();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.Instance.GameStarted == false)
        {
            return;
        }

        // After 100 seconds of play the factor is 1 + 100 * 0.02 = 3, so food moves at three times
        // its base SPEED.
        transform.Translate(dir * Time.deltaTime * SPEED * (1+GameController.Instance.progress*0.02f));
        if(Doneness < 0.2f)
        {
            FoodRenderer.sprite = ActiveSprite1;
        }else if (Doneness < 0.5f)
        {
            FoodRenderer.sprite = ActiveSprite2;
        }else if (Doneness < 1f)
        {
            FoodRenderer.sprite = ActiveSprite3;
        }else
        {
            FoodRenderer.sprite = ActiveSprite4;
        }

        // The x exit test is armed only after the item has been inside the central box (|x| < 4,
        // |y| < 3), while the |y| > 6 test applies without it.
        if (!wasonscreen)
        {
            if (Mathf.Abs(transform.position.x) < 4)
            {
                if (Mathf.Abs(transform.position.y) < 3)
                {
                    wasonscreen = true;
                }
            }
        }

        if ((wasonscreen && Mathf.Abs(transform.position.x) > 10)||Mathf.Abs(transform.position.y) > 6)
        {
            
            if(Doneness < 0.2f)
            {
                GameController.Instance.TriggerMessage("NOT COOKED",Color.red);
                GameController.Instance.errors--;
            }
            else if(Doneness < 0.5f)
            {
                GameController.Instance.TriggerMessage("UNDERCOOKED",Color.red);
                GameController.Instance.errors--;
            }
            else if (Doneness < 1f)
            {
                GameController.Instance.TriggerMessage("PERFECT!", Color.green);
                GameController.Instance.score++;
            }
            else     
            {
                GameController.Instance.TriggerMessage("BURNT",Color.red);
                GameController.Instance.errors--;
            }
            Destroy(gameObject);
        }
    }

    public void SetUp()
    {
        // The target lies within x ±4 and y ±2.5, and dir is normalized so SPEED alone sets the
        // base rate.
        targetPos = new Vector3(Random.Range(-4.0f,4.0f),Random.Range(-2.5f,2.5f),0);
        dir = targetPos - transform.position;
        dir.Normalize();
        Doneness = 0;
        // Integer Random.Range excludes its upper bound, so this is an even choice between the two
        // sprite sets.
        if (Random.Range(0,2)==0)
        {
            ActiveSprite1 = VariantBSprite1;
            ActiveSprite2 = VariantBSprite2;
            ActiveSprite3 = VariantBSprite3;
            ActiveSprite4 = VariantBSprite4;
        }
        else
        {
            ActiveSprite1 = VariantASprite1;
            ActiveSprite2 = VariantASprite2;
            ActiveSprite3 = VariantASprite3;
            ActiveSprite4 = VariantASprite4;
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.name == "flame")
        {
            // At COOKSPEED 0.2, 2.5 seconds of contact reach 0.5 (perfect) and 5 seconds reach 1
            // (burnt).
            Doneness += Time.deltaTime * COOKSPEED;
        }
    }
}
