using UnityEngine;

public class SetUpZombie : MonoBehaviour
{
    
    GameObject Player;
    GameObject PlayerCheck;
    
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Player" in the scene at start; if none exists, Player is null
        // and the next line throws.
        Player = GameObject.FindGameObjectWithTag("Player");
        gameObject.GetComponent<ZombieAI>().player = Player.transform;
        PlayerCheck = gameObject;
        gameObject.GetComponent<ZombieAI>().playerCheck = PlayerCheck.transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
