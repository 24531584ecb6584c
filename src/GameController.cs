/*
 * Holds the shared state that other scripts read through the static Instance: the started flag,
 * remaining lives in errors, score, the timed message and elapsed play time. After the start it
 * spawns a food prefab every 10 seconds at a random screen edge and shows the game-over text when
 * errors reaches zero, and UI buttons call the INPUT_ methods.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public int errors = 3;
    public string msg = string.Empty;
    public bool isgameover;
    public float FoodCountdown = 10;
    public float progress;
    public GameObject PF_Food;
    public int score;
    public float msgTimer;
    public Color msgColor;
    public GameObject GameOverText;
    public GameObject GameStartText;
    public bool GameStarted=false;

    void Awake()
    {
        // Assigned in Awake so that other scripts' Start and Update can use it.
        Instance = this;   
        GameOverText.SetActive(false);
        Screen.SetResolution(1628/2,916/2,false);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (GameStarted == false)
        {
            return;
        }

        progress += Time.deltaTime;
        if(errors <= 0 )
        {
            if (isgameover == false)
            {
                GameOver();
            }
            
        }

        msgTimer -= Time.deltaTime;
        if (msgTimer <= 0)
        {
            msg = string.Empty;
        }

        FoodCountdown -= Time.deltaTime;
        if(FoodCountdown <= 0)
        {
            if (isgameover == false)
            {
                // Adding 10 instead of assigning it keeps leftover time, so spawns stay on a
                // steady 10-second rhythm.
                FoodCountdown += 10;
                GameObject o = Instantiate(PF_Food);

                if(Random.Range(0,2) == 0)
                {
                    // (Random.Range(0, 2) * 2 - 1) gives -1 or 1, which places food at x = ±10
                    // with y within ±6, while the other branch uses y = ±6.
                    o.transform.position = new Vector3((Random.Range(0, 2) * 2 - 1) * -10, Random.Range(-1f, 1f) * 6);
                }
                else 
                {
                    o.transform.position = new Vector3(Random.Range(-1f, 1f) * 10, (Random.Range(0, 2) * 2 - 1) * -6);
                }


            }
        }
    }


    public void TriggerMessage(string message,Color c)
    {
        msg = message;
        msgTimer = 2;
        msgColor = c;

    }

    public void GameOver()
    {
        GameOverText.SetActive(true);
        isgameover = true;
    }

    public void INPUT_PlayAgain()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("scene");
    }

    public void INPUT_StartGame()
    {
        GameStartText.SetActive(false);
        GameStarted = true;
    }
}
