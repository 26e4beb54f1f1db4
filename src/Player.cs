using UnityEngine;

public class Player : MonoBehaviour
{
    private Rigidbody rigidBody;
    public Vector3 moveSpeed;
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        rigidBody = GetComponent<Rigidbody>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        //Forward movement - based on a constant speed declared above
        rigidBody.AddForce(0, 0, moveSpeed.z * Time.deltaTime, ForceMode.Force);

        //Rotate around x axis
        rigidBody.AddTorque(new Vector3(1, 0, 0), ForceMode.Acceleration);


        //Gravity force applied
        rigidBody.AddForce(0, -10.0f * Time.deltaTime, 0, ForceMode.Acceleration);
        if (Input.GetKey(KeyCode.A))
        {
            rigidBody.AddForce(-moveSpeed.x * Time.deltaTime, 0, 0, ForceMode.Impulse);
        }
        if (Input.GetKey(KeyCode.D))
        {
            rigidBody.AddForce(moveSpeed.x * Time.deltaTime, 0, 0, ForceMode.Impulse);
        }


        //Is the Player already flying?
        RaycastHit hit;
        // Only hits within 0.25 units below count as ground, so a stretch started in the air gives
        // no lift.
        bool groundBelow = rigidBody.SweepTest(Vector3.down, out hit, 0.25f); //0.25f is distance to check ground upon
        if (Input.GetKey(KeyCode.W)) //illustrates flight and applies relevant logic
        {
            //Check if resizing is allowed - so that we don't flap too high
            if(transform.localScale.y < 4.0f)
            {
                // A hit on any other layer, such as an obstacle, gives no lift even when something
                // is close below.
                if (groundBelow && hit.collider.gameObject.layer == LayerMask.NameToLayer("ground")) //flap element
                {
                    rigidBody.AddForce(0, moveSpeed.y * Time.deltaTime, 0, ForceMode.Acceleration);
                    rigidBody.AddForce(0, 0, moveSpeed.z * Time.deltaTime, ForceMode.VelocityChange);
                }
                // The lerp factor depends on the step time: at a 0.02 s step each call closes 20%
                // of the gap to (0.25, 4, 0.25).
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.25f, 4.0f, 0.25f), Time.deltaTime * 10.0f);
                Debug.Log("YO");
            }
        }
        else
        {
            // The lerp only approaches 1, so this check keeps passing and the lerp keeps running
            // every step.
            if(transform.localScale.y != 1)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 15.0f);
            }
            
        }

        // EndGame runs every physics step below y = -1; it relies on its own gameEnded check to
        // act once.
        if(transform.position.y < -1)
        {
            gameManager.EndGame();
        }
        
    }

    public void Die()
    {
        rigidBody.freezeRotation = false;
        enabled = false; //disable this script - no longer moves the player
    }
}
