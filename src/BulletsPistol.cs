/*
 * Moves a pistol bullet along its local up axis each frame and removes it after ten seconds or on
 * any collision. On a zombie it subtracts damage from that zombie's ZombieAI health, and a kill
 * destroys the zombie and may drop a ShotgunAmmo prefab.
 */
using UnityEngine;

public class BulletsPistol : MonoBehaviour
{

    public float bulletSpeed = 7f;
    private float lifetime = 10f;
    private float damage = 5f;
    public GameObject ShotgunAmmo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Speed
        transform.Translate(Vector2.up * bulletSpeed * Time.deltaTime);

        //Lifetime
        lifetime -= Time.deltaTime;
        // Counts down 10 seconds of frame time, so at 7 units per second a bullet that hits
        // nothing travels about 70 units.
        if(lifetime <= 0)
        {
            Destroy(gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D col)
        {
            //Destroy on Wall Hit
            if (col.gameObject.tag == "Walls")
            {
                Destroy(gameObject);    
            }

            if (col.gameObject.tag == "Zombie")
            {
                col.gameObject.GetComponent<ZombieAI>().curhealth -= damage;

                if(col.gameObject.GetComponent<ZombieAI>().curhealth <= 0)
                {

                    // Random.value lies between 0 and 1, so about 40% of kills drop ammo; a zombie
                    // starting at 30 health dies on the sixth 5-damage hit.
                    if(Random.value <= 0.4)
                    {
                        GameObject ShotgunAmmoInstance = Instantiate(ShotgunAmmo);
                        ShotgunAmmoInstance.transform.position = col.transform.position;
                        ShotgunAmmoInstance.transform.rotation = col.transform.rotation;
                    }

                    Destroy(col.gameObject);

                }

            }

            //Destroy on Hit
            Destroy(gameObject);

        }
}
