/*
 * Drives the player from keyboard and mouse each frame: moving, facing the cursor, switching
 * between gun 1 (pistol) and gun 2 (shotgun), firing bullet prefabs from a spawn point and
 * starting reloads. Firing and reloading are gated by per-gun flags that Update sets and
 * coroutines clear after a delay, so the order of these checks matters. The pistol has an
 * unlimited reserve, while each shotgun shot spends both the clip and ShotgunAmmoTotal. It also
 * sets an Animator integer for moving or idle per gun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PlayerManager : MonoBehaviour
{

    //Animator && Sprites
    private Animator anim;
    public Sprite withPistol,withShotgun;
    SpriteRenderer spriteRenderer;

    //Set Firepoint for Bullets
    public GameObject PlayerBulletSpawn;

    //Gun Stats and Check Variables

    //Pistol Stats and Checks
    public GameObject PlayerBulletPistol;
    /// <summary>
    /// True while ReloadPistol waits; while set, a click neither fires the pistol nor starts
    /// another pistol reload.
    /// </summary>
    private bool PistolReloading;
    /// <summary>
    /// Set when a pistol shot fires and cleared by PistolCooldown, allowing at most one pistol shot
    /// per PistolCoolDownTime.
    /// </summary>
    private bool PistolIsShooting;
    
    //Shotgun Stats and Checks
    public GameObject PlayerBulletShotgun;
    private bool ShotgunReloading;
    private bool ShotgunIsShooting;

    //Other Stats
    public float speed = 1f;
    /// <summary>
    /// Shooting and animation react only to 1 and 2.
    /// </summary>
    public int CurGun = 1;

    //Pistol Stats
    public float PistolClip = 12;
    private float PistolClipMax = 12;
    private float PistolReload = 5;
    private float PistolCoolDownTime = 1f;

    //Shotgun Stats
    public float ShotgunAmmoTotal = 6;
    /// <summary>
    /// Shots left before a reload; ShotgunAmmoTotal is the whole remaining shotgun supply, clip
    /// included, and Update caps the clip at it.
    /// </summary>
    public float ShotgunClip = 6;
    private float ShotgunClipMax = 6;
    private float ShotgunReload = 10;
    private float ShotgunCooldownTime = 2f;

    /// <summary>
    /// Sets the flag before its first yield, so checks later in the same Update already see it;
    /// after 5 seconds the clip is refilled to 12 and the flag cleared.
    /// </summary>
    IEnumerator ReloadPistol ()
    {
        PistolReloading = true;
        Debug.Log("NEED AMMO");
        yield return new WaitForSeconds(PistolReload);
        PistolClip = PistolClipMax;
        PistolReload = 5;
        Debug.Log("READY TO SHOOT");
        PistolReloading = false;
    }

    /// <summary>
    /// Refills the clip to 6 whatever ShotgunAmmoTotal is; coroutines resume after Update, so the
    /// cap at the top of the next Update trims it before any shot.
    /// </summary>
    IEnumerator ReloadShotgun()
    {
        ShotgunReloading = true;
        Debug.Log("NEED AMMO");
        yield return new WaitForSeconds(ShotgunReload);
        ShotgunClip = ShotgunClipMax;
        ShotgunReload = 10;
        Debug.Log("READY TO SHOOT");
        ShotgunReloading = false;
    }

    /// <summary>
    /// With a 1 s cooldown, firing a full 12-round clip takes at least 11 seconds.
    /// </summary>
    IEnumerator PistolCooldown ()
    {
        yield return new WaitForSeconds(PistolCoolDownTime);
        PistolIsShooting = false;
    }

    IEnumerator ShotgunCooldown ()
    {
        yield return new WaitForSeconds(ShotgunCooldownTime);
        ShotgunIsShooting = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();

        // Falls back to the pistol sprite only when the renderer starts with none.
        if(spriteRenderer.sprite == null)
        {
            spriteRenderer.sprite = withPistol;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Clip can't hold more than the total shotgun ammo
        if(ShotgunAmmoTotal < ShotgunClip)
        {
            // Example: with 4 shells in total and 6 in the clip, the clip drops to 4.
            ShotgunClip = ShotgunAmmoTotal;
        }

        //Shoot - LMB
        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            //Pistol Ammo Check
            if (CurGun == 1)
            {

                    // Fires only with rounds in the clip and neither reload nor cooldown running.
                    if (PistolClip > 0 && PistolReloading == false && PistolIsShooting == false)
                {
                    GameObject bulletInstance = Instantiate(PlayerBulletPistol);
                    bulletInstance.transform.position = PlayerBulletSpawn.transform.position;
                    bulletInstance.transform.rotation = PlayerBulletSpawn.transform.rotation;
                    
                    PistolClip -= 1;
                    
                    PistolIsShooting = true;
                    StartCoroutine(PistolCooldown());
                }
                else
                {
                    
                    // With both flags clear this is reached only when the clip is empty, so a
                    // click during a reload or cooldown does nothing.
                    if(PistolReloading == false && PistolIsShooting == false)
                    {
                        StartCoroutine(ReloadPistol());

                    }
                }

            }

            else if (CurGun == 2)
            {

                // Each shot takes one from the clip and one from the total, so the starting 6
                // allow six shots, 2 s apart.
                if(ShotgunClip > 0  && ShotgunAmmoTotal > 0 && ShotgunReloading == false && ShotgunIsShooting == false)
                {
                    GameObject bulletInstance = Instantiate(PlayerBulletShotgun);
                    bulletInstance.transform.position = PlayerBulletSpawn.transform.position;
                    bulletInstance.transform.rotation = PlayerBulletSpawn.transform.rotation;
                    ShotgunClip -= 1;
                    ShotgunAmmoTotal -= 1;

                    ShotgunIsShooting = true;
                    StartCoroutine(ShotgunCooldown());
                }
                else
                {

                    // Starts a reload only when the clip is empty and some shotgun ammo remains.
                    if(ShotgunReloading == false && ShotgunIsShooting == false && ShotgunAmmoTotal > 0)
                    {
                        StartCoroutine(ReloadShotgun());

                    }
                }
            }
        }
        // R reloads at any clip level and ignores the shooting cooldown; only a reload already
        // running for this gun blocks it.
        if(Input.GetKeyDown(KeyCode.R) && CurGun == 1 && PistolReloading != true)
        {
            StartCoroutine(ReloadPistol());
            PistolReloading = true;
        }

        // The shotgun also needs reserve ammo, so R does nothing at a total of 0 until a pickup
        // adds 10.
        if(Input.GetKeyDown(KeyCode.R) && CurGun == 2 && ShotgunReloading != true && ShotgunAmmoTotal > 0)
        {
            StartCoroutine(ReloadShotgun());
            ShotgunReloading = true;
        }

        //Swap to Pistol - 1
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Switching leaves the other gun's reload or cooldown running, since each gun has its
            // own flags.
            CurGun = 1;
        }

        //Swap to Shotgun - 2
        if(Input.GetKeyDown(KeyCode.Alpha2))
        {
            CurGun = 2;
        }

        //Up W
        if(Input.GetKey("w"))
        {
          // Translate uses local axes and the player faces the cursor, so w moves toward the
          // mouse; w beats s and a beats d, but one of each pair combine into a diagonal.
          transform.Translate(Vector2.up * speed * Time.deltaTime);  
        }
        //Down S
        else if(Input.GetKey("s"))
        {
          transform.Translate(Vector2.down * speed * Time.deltaTime);  
        }
        //Left A
        if(Input.GetKey("a"))
        {
          transform.Translate(Vector2.left * speed * Time.deltaTime);  
        }
        //Right D
        else if(Input.GetKey("d"))
        {
          transform.Translate(Vector2.right * speed * Time.deltaTime);  
        }

        //Animator
        if(CurGun == 1)
        {
            // Pistol moving sets 1 and idle 0; shotgun moving sets 2 and idle -1.
            if(Input.GetKey("w") || Input.GetKey("s") || Input.GetKey("a") || Input.GetKey("d"))
            {
                anim.SetInteger("State", 1);
            }
            else
            {
                anim.SetInteger("State", 0);
            }
        }
        else if(CurGun == 2)
        {
            if(Input.GetKey("w") || Input.GetKey("s") || Input.GetKey("a") || Input.GetKey("d"))
            {
                anim.SetInteger("State", 2);
            }
            else
            {
                anim.SetInteger("State", -1);
            }
        }
                
        //Player Rotation
        Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Points the player's local up axis at the cursor; bullets take PlayerBulletSpawn's
        // rotation and travel along their own up axis.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, mouseWorldPosition - transform.position);
    }
}
