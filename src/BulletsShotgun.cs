/*
 * Flies, expires and damages zombies like the pistol bullet but with a public damage of 20. Start
 * also applies one frame of movement and lifetime countdown as soon as the bullet appears.
 */
using UnityEngine;

public class BulletsShotgun : MonoBehaviour
{
    public float bulletSpeed = 7f;
    private float lifetime = 10f;
    /// <summary>
    /// Against a zombie's starting 30 health this kills in two hits: 30 to 10, then 10 to -10.
    /// </summary>
    public float damage = 20f;
    public GameObject ShotgunAmmo;
    
    void Start()
    {
        //Speed
        transform.Translate(Vector2.up * bulletSpeed * Time.deltaTime);

        //Lifetime
        lifetime -= Time.deltaTime;
        if(lifetime <= 0)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Speed
        transform.Translate(Vector2.up * bulletSpeed * Time.deltaTime);

        //Lifetime
        lifetime -= Time.deltaTime;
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

            // Health is read back after the subtraction, so the hit that takes it to zero or below
            // destroys the zombie, and about 40% of such kills place a ShotgunAmmo copy at the
            // zombie's position and rotation.
            if(col.gameObject.GetComponent<ZombieAI>().curhealth <= 0)
            {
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
