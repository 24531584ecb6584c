using UnityEngine;
using UnityEngine.UI;
public class score : MonoBehaviour
{

    Text t;

    // Start is called before the first frame update
    void Start()
    {
        t = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // errors is displayed as Lives. It starts at 3 and drops by one for each failed food.
        t.text = "Score: " + GameController.Instance.score + "\nLives: " + GameController.Instance.errors;
    }
}
