using UnityEngine;

public class ZombieAI : MonoBehaviour
{
    //Enemy Stats
    public float maxHealth = 30.0f, curhealth = 30.0f, damage = 5.0f;
    //Zombie Range Setup
    public Transform player, playerCheck;
    public LayerMask whatIsPlayer;
    public float detectionRadius = 5f;
    //Detection Variables
    private bool playerDetected;
    //Speed/Movement
    public float zomSpeed = 2f;
    private Vector2 target;

    //Animation Variables
    Animator zomAnim;

    // Start is called before the first frame update
    void Start()
    {
        //Animator
        zomAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
        // Detection is centred on playerCheck, the zombie's own transform, so the radius is measured
        // around the zombie and only colliders on whatIsPlayer count.
        playerDetected = Physics2D.OverlapCircle(playerCheck.position, detectionRadius, whatIsPlayer);
        target = new Vector2(player.transform.position.x, player.transform.position.y);
  
        if (playerDetected)
            {
                zomAnim.SetInteger("ZomState", 1);
                // Moves at most zomSpeed units per second and never overshoots the target, e.g. 2
                // units/s at 60 fps is about 0.033 per frame.
                transform.position = Vector2.MoveTowards(transform.position, target, zomSpeed * Time.deltaTime);
     
                playerDetected = false;

                Vector3 diff = player.position - transform.position;
                float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;

                // Subtracting 90 degrees turns the sprite's up axis, rather than its right axis,
                // toward the player.
                transform.rotation = Quaternion.AngleAxis(angle -90, Vector3.forward);
            }
        }
    }
}
