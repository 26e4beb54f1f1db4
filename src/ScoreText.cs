using UnityEngine.UI;
using UnityEngine;

public class ScoreText : MonoBehaviour
{
    public Transform player;
    private Text scoreText;

    // Start is called before the first frame update
    void Start()
    {
        //Get the needed component from the text
        scoreText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        //Specify how the text should look: score with no decimals
        scoreText.text = player.position.z.ToString("0");
        
    }
}
