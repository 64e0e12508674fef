using UnityEngine;

public class SetUpZombie : MonoBehaviour
{
    
    GameObject Player;
    
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Player" in the scene at start; if none exists, Player is null
        // and the next line throws.
        Player = GameObject.FindGameObjectWithTag("Player");
        gameObject.GetComponent<ZombieAI>().player = Player.transform;
        gameObject.GetComponent<ZombieAI>().playerCheck = transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
