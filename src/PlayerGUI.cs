using UnityEngine;
using UnityEngine.UI;

public class PlayerGUI : MonoBehaviour
{
    public Text playerHealth,playerAmmo;
    public GameObject Player;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Player Health UI
         playerHealth.text = "" + Mathf.RoundToInt(Player.GetComponent<PlayerStats>().playerCurHealth) + "/" + Mathf.RoundToInt(Player.GetComponent<PlayerStats>().playerMaxHealth);

         //Weapon UI - Pistol Or Shotgun
         if(Player.GetComponent<PlayerManager>().CurGun == 1)
         {
             // The pistol shows an infinite reserve because its reload always refills the clip.
             playerAmmo.text = "" + Mathf.RoundToInt(Player.GetComponent<PlayerManager>().PistolClip) + "/∞";
         }

         if(Player.GetComponent<PlayerManager>().CurGun == 2)
         {
             // Shows the clip against the total remaining, which includes the rounds in the clip.
             playerAmmo.text = "" + Mathf.RoundToInt(Player.GetComponent<PlayerManager>().ShotgunClip) + "/" + Mathf.RoundToInt(Player.GetComponent<PlayerManager>().ShotgunAmmoTotal);
         }
        
    }
}
