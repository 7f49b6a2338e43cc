using UnityEngine;

/// <summary>
/// Tracks ammo for three special weapons, each capped at maxAmmo, with one hidden icon per ammo
/// slot.
/// </summary>
public class PlayerInventoryManagerScript : MonoBehaviour
{
    private Transform myTransform; //player transform
    public PlayerScript playerScript;
    public GameObject multiMissileIcon;
    public GameObject multiMissileProjectile;
    public GameObject energyDiscIcon;
    public GameObject energyDiscProjectile;
    public GameObject shockWaveIcon;
    public GameObject shockWaveObject;
    public GameObject shockWaveParticleEffect;
    private float multiMissileCoolDownTimer;
    private float energyDiscCoolDownTimer;
    private float shockWaveCoolDownTimer;
    private Vector3 inactiveWeaponPos = new Vector3(-20, -20, 0); //inactive position off screen for projectiles or bullets, this is the inactive mode for regular pickups like ammo or health
    //multi-missile ammo stuff
    private Vector3 multiMissileDisplayPos = new Vector3(1, -0.15f, 0);
    /// <summary>
    /// Icon arrays are indexed by ammo count: firing hides slot ammo-1 and a pickup shows slot
    /// ammo, so each array needs at least maxAmmo entries.
    /// </summary>
    private GameObject[] multiMissileDisplay = new GameObject[3];
    /// <summary>
    /// All six missiles launch together as one volley.
    /// </summary>
    private GameObject[] multiMissileProjectileArray = new GameObject[6];
    public int multiMissileAmmo = 1; //amount of ammo display start

    //energy disc stuff
    private Vector3 energyDiscDisplayPos = new Vector3(2, -0.15f, 0);
    private GameObject[] energyDiscDisplay = new GameObject[3];
    private int energyDiscAmmo = 1;

    //shockwave stuff
    private Vector3 shockWaveDisplayPos = new Vector3(3.75f, 0, 0);
    private GameObject[] shockWaveDisplay = new GameObject[3];
    private int shockWaveAmmo = 1;

    private int maxAmmo = 3; //max amount of ammo for any and all weapons
    private float energyDiscReuseTime = 15; //time to wait before using again
    private float shockWaveReuseTime = 5;


    void Awake()
    {
        myTransform = transform;
        // Starting loadout is no missiles, no discs and one shockwave.
        maxAmmo = 3;
        multiMissileAmmo = 0;
        energyDiscAmmo = 0;
        shockWaveAmmo = 1;
        for (int i = 0; i < multiMissileDisplay.Length; i++) //display objects at start
        {
            multiMissileDisplay[i] = (GameObject)Instantiate(multiMissileIcon, multiMissileDisplayPos, Quaternion.identity);
            multiMissileDisplay[i].renderer.enabled = false; // deactivate at game start
            // Icons sit 0.2 units apart, at x 1.0, 1.2 and 1.4.
            multiMissileDisplayPos.x = multiMissileDisplayPos.x + 0.2f;
        }

        for (int i = 0; i < energyDiscDisplay.Length; i++) //display objects at start
        {
            energyDiscDisplay[i] = (GameObject)Instantiate(energyDiscIcon, energyDiscDisplayPos, Quaternion.identity);
            energyDiscDisplay[i].renderer.enabled = false; // deactivate at game start
            // Disc icons sit at x 2.0, 2.35 and 2.7.
            energyDiscDisplayPos.x = energyDiscDisplayPos.x + 0.35f;
        }
        for (int i = 0; i < shockWaveDisplay.Length; i++) //display objects at start
        {
            shockWaveDisplay[i] = (GameObject)Instantiate(shockWaveIcon, shockWaveDisplayPos, Quaternion.identity);
            shockWaveDisplay[i].renderer.enabled = false; // deactivate at game start
            // Shockwave icons sit at x 3.75, 4.2 and 4.65.
            shockWaveDisplayPos.x = shockWaveDisplayPos.x + 0.45f;
        }
        for (int y = 0; y < multiMissileProjectileArray.Length; y++)
        {
            multiMissileProjectileArray[y] = (GameObject)Instantiate(multiMissileProjectile, inactiveWeaponPos, Quaternion.identity); //create multi-missile missiles for firing
        }
        // There is only one disc object, so each firing moves that same disc.
        energyDiscProjectile.transform.position = inactiveWeaponPos; //cahnge position to off-screen
    }

    void Update()
    {
        // Timers keep falling below zero; the checks use <= 0, so any negative value means ready.
        multiMissileCoolDownTimer -= Time.deltaTime;
        energyDiscCoolDownTimer -= Time.deltaTime;
        shockWaveCoolDownTimer -= Time.deltaTime;
        // Missiles have no cooldown check; only their ammo count limits them.
        if (Input.GetKeyDown("e") && GameManagerScript.isMultiMissileUnlocked() && multiMissileAmmo > 0 && playerScript.isPlaying)
        {
            multiMissileDisplay[multiMissileAmmo - 1].renderer.enabled = false;
            fireMultiMissile();
        }
        if (Input.GetKeyDown("q") && GameManagerScript.isEnergyDiscUnlocked() && energyDiscAmmo > 0 && energyDiscCoolDownTimer <= 0 && playerScript.isPlaying)
        {
            energyDiscDisplay[energyDiscAmmo - 1].renderer.enabled = false;
            fireEnergyDisc();
        }
        if (Input.GetKeyDown("c") && shockWaveAmmo > 0 && GameManagerScript.isShockWaveUnlocked() && shockWaveCoolDownTimer <= 0 && playerScript.isPlaying)
        {
            shockWaveDisplay[shockWaveAmmo - 1].renderer.enabled = false;
            activateShockWave();
        }
    }

    void fireMultiMissile()
    {
        for (int i = 0; i < multiMissileProjectileArray.Length; i++) //position and angle each missile
        {
            GameObject missile = multiMissileProjectileArray[i];
            missile.transform.position = myTransform.position;
            // Missiles still in flight are pulled back to the player and reused.
            missile.gameObject.active = true;
            // Missile i turns by 40-15i degrees, giving 40, 25, 10, -5, -20 and -35. Rotate adds
            // to the current rotation, so a missile still in flight is turned back first.
            missile.transform.rotation = Quaternion.identity;
            missile.transform.Rotate(Vector3.forward * (40 - (i * 15)));

        }

        multiMissileAmmo = multiMissileAmmo - 1;
    }

    void fireEnergyDisc()
    {
        energyDiscProjectile.transform.position = myTransform.position;
        energyDiscProjectile.active = true;
        energyDiscAmmo = energyDiscAmmo - 1;
        // At least 15 seconds must pass between disc launches.
        energyDiscCoolDownTimer = energyDiscReuseTime;
    }

    void activateShockWave()
    {
        shockWaveObject.active = true;

        Instantiate(shockWaveParticleEffect, myTransform.position, Quaternion.identity);

        shockWaveAmmo = shockWaveAmmo - 1;

        shockWaveCoolDownTimer = shockWaveReuseTime;
    }

    void OnTriggerEnter(Collider otherObject) //ammo pcikup and weapon unlocking managased here
    {
        if (otherObject.tag == "energyDiscAmmoPickup") //weapon power up
        {
            // A pickup is ignored while the weapon is locked or its ammo is already at maxAmmo.
            if (GameManagerScript.isEnergyDiscUnlocked() && energyDiscAmmo < maxAmmo)
            {
                // The new slot's icon is shown before the count rises; ammo 1 shows slot 1 and
                // becomes 2.
                energyDiscDisplay[energyDiscAmmo].renderer.enabled = true;
                energyDiscAmmo = energyDiscAmmo + 1;
            }
        }
        if (otherObject.tag == "missileAmmoPickup") //weapon power up
        {
            if (GameManagerScript.isMultiMissileUnlocked() && multiMissileAmmo < maxAmmo)
            {
                multiMissileDisplay[multiMissileAmmo].renderer.enabled = true;
                multiMissileAmmo = multiMissileAmmo + 1;
            }
        }
        if (otherObject.tag == "shockWaveAmmoPickup") //weapon power up
        {
            if (GameManagerScript.isShockWaveUnlocked() && shockWaveAmmo < maxAmmo)
            {
                shockWaveDisplay[shockWaveAmmo].renderer.enabled = true;
                shockWaveAmmo = shockWaveAmmo + 1;
            }
        }
    }
}
