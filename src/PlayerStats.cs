using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour
{
    //Player Stats
    public float playerCurHealth = 25,playerMaxHealth = 25,playerKnockback = 10;

    public bool IsAlive = true;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Every contact with a zombie costs that zombie's damage value; repeated contact costs it
    /// again.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {

        if(col.gameObject.tag == "Zombie")
        {
            //Damage & Knockback
            playerCurHealth = playerCurHealth - col.gameObject.GetComponent<ZombieAI>().damage;
            // The knockback moves the zombie, not the player, along the zombie's own down axis,
            // and it scales with the frame time.
            col.gameObject.GetComponent<Rigidbody2D>().transform.Translate(Vector2.down * playerKnockback * Time.deltaTime);
            

                //Death
                if (playerCurHealth <= 0)
                {
                    IsAlive = false;
                    // The menu scene has to be in the build settings for this load to work.
                    SceneManager.LoadScene("TestMenu");
                    Destroy(this.gameObject);
                    
                }
        }
    }
}
