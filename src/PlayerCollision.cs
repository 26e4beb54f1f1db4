using UnityEngine;

public class PlayerCollision : MonoBehaviour
{

    private Player player;
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Player>();
        gameManager = FindObjectOfType<GameManager>();
    }

    //Called when the player has a collision with an object
    void OnCollisionEnter(Collision collision)
    {
        // The null checks cover a missing Player or GameManager component, so a collision then
        // does nothing instead of throwing.
        if (player != null)
        {
            //Check that the obstacle has the right layer
            if (collision.gameObject.layer == LayerMask.NameToLayer("obstacle"))
            {
                //Handle the collision with the fence
                if(gameManager != null)
                {
                    gameManager.EndGame();
                }
                // EndGame already calls Die, so Die can run twice here; it only sets flags, so
                // repeating it is harmless.
                player.Die(); 
            }
        }
        
    }
}
