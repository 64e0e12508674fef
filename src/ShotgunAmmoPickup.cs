using UnityEngine;

public class ShotgunAmmoPickup : MonoBehaviour
{

    public GameObject Player;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D col)
            {
                //Add Ammo
                if (col.gameObject.tag == "Player")
                {
                // Adds to the total only; the clip fills when the shotgun next reloads.
                col.gameObject.GetComponent<PlayerManager>().ShotgunAmmoTotal += 10;
                Destroy(gameObject);
                }

            }

}
