using UnityEngine;
using UnityEngine.UI;

public class MessageText : MonoBehaviour
{
    private Text t;
    // Start is called before the first frame update
    void Start()
    {
        t = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // This polls the controller every frame, so clearing msg there blanks this text.
        t.text = GameController.Instance.msg;
        t.color = GameController.Instance.msgColor;
    }
}
