using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private Player player;
    public bool gameEnded;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<Player>();
    }

    public void EndGame()
    {
        //State comparison used to prevent multiple occurrences of the game over message
        if (!gameEnded)
        {
            this.player.Die();
            Debug.Log("GAME OVER");
            gameEnded = true;
        }
        
    }

    public void Restart()
    {
        // Reloading the active scene resets every object, including gameEnded, which is a scene
        // field.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Restart();
        }
    }
}
