/*
 * Player pawn. It registers itself in GameInfo, tracks energy, god mode, the helmet and the right
 * road edge, and feeds movement flags into its state machine. Each frame it applies energy damage
 * and the bar scale, counts down god mode, and raycasts ahead to find the road edge that spawners
 * use. Lethal damage either spends the helmet on a short invulnerable recovery or ends the game,
 * waits 2 real seconds, and then switches to the death state. RayTimer rewards riding close beside
 * cars with energy.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Player : Pawn
{
    public GameObject deathCanvas;
    public Text score;

    /// <summary>
    /// The bar's y scale is energy times this: full energy of 24 gives 32.16.
    /// </summary>
    private const float energyScale = 1.34f;
    public float dodgeSpeed = 1f;
    public float speed = 4f;
    public float dodgeSpeedPhone = 7f;

    public float energy = 24f;

    private float flyByRadius = 0.17f;

    /// <summary>
    /// This is the distance ahead of the player where the road edge is sampled, and also where
    /// spawners place cars and coins.
    /// </summary>
    public float checkLine = 3.48f;
    public float distanceTravelled;
    private float timer = 0;
    private bool busy;

    public GameObject bar;
    public float roadBlockRight;

    private GameObject helmet;
    private GameObject helmetPrefab;

    private bool bGodCoroutine = false;
    private float godTimeRemaining = 0f;
    private GameObject godParticles;

    public AudioClip deathSound;
    public AudioClip skateSound;

    public Inventory inventory;
    private AudioSource audiosource;

    public bool hasHelmet = false;

    private int sfx = 1;

    private bool awaitingDeath = false;
    private const float deathWait = 2f;
    private float deathTime = 0f;

    public Player() { }

    /// <summary>
    /// The distance is scaled by 10 and cast to short, which truncates: 12.34 gives 123.
    /// </summary>
    public short DistanceTravelled { get { return (short)(distanceTravelled * 10f); } }

    protected override void Awake()
    {
        audiosource = GetComponent<AudioSource>();
        helmet = transform.Find("Helmet").gameObject;
        helmetPrefab = Resources.Load("Helmet") as GameObject;

        GameInfo.score = 0;
        // GameInfo.player is set here so that other components can reach this player through
        // GameInfo.
        GameInfo.player = this;
        defaultState = new STATE_PlayerGlobal();
        deathState = new STATE_Dead();
        inventory = new Inventory(this);
        godParticles = gameObject.transform.FindChild("Particle System").gameObject;
        sfx = PlayerPrefs.GetInt("sfx");
        // With sound effects off (pref 0), the skate loop on the AudioSource is stopped right
        // away.
        if (sfx == 0)
        {
            StopSkateSound();
        }
        base.Awake();
    }

    private void Start()
    {
        PlayerFollow.SetTarget(transform);
        if (SystemInfo.supportsGyroscope)
        {
            Input.gyro.enabled = true;
        }
    }

    public override void TakeDamage(int dmg)
    {
        if (bGodMode)
        {
            return;
        }

        // Health is reduced even while death is pending. The awaitingDeath check only keeps
        // HandleDeath from running a second time.
        health -= dmg;
        if (awaitingDeath)
        {
            return;
        }

        // Death is handled only once health reaches zero or below and the state machine is not
        // already in the death state.
        if (health <= 0 && deathState != null && stateMachine.currentState.GetType() != deathState.GetType())
        {
            HandleDeath();
        }
    }

    public void AddHelmet()
    {
        helmet.SetActive(true);
        hasHelmet = true;
    }

    public void RemoveHelmet()
    {
        helmet.SetActive(false);

        // A loose helmet object is spawned where the player stands.
        Instantiate(helmetPrefab, transform.position, Quaternion.identity);

        hasHelmet = false;
    }

    private void HandleDeath()
    {
        // With a helmet, the hit is absorbed: the helmet comes off and the player ignores cars
        // during ResetPlayer. Without one, the game stops and the death sequence begins.
        if (hasHelmet)
        {
            RemoveHelmet();
            gameObject.layer = LayerMask.NameToLayer("Ignore cars");
            StartCoroutine(ResetPlayer());
        }

        else
        {
            StopSkateSound();
            MusicManager.StopMusic(0f);
            GameInfo.bGameInProgress = false;
            AudioManager.PlaySound(GameInfo.player.deathSound);
            // WaitEndGame measures real time, so its 2-second wait does not depend on
            // Time.timeScale.
            TimeScaler.TogglePause();
            StartCoroutine(WaitEndGame());
            awaitingDeath = true;
        }
    }

    private IEnumerator ResetPlayer()
    {
        SpriteRenderer renderer = gameObject.GetRenderer();
        // Twelve toggles 0.2 seconds apart make a 2.4-second blink. During that time the player is
        // on the "Ignore cars" layer with full health and energy, and is back on layer 0
        // afterwards.
        int times = 12;
        gameObject.layer = LayerMask.NameToLayer("Ignore cars");
        hasHelmet = false;
        health = maxHealth;
        energy = 24;

        while (times > 0)
        {
            // The alpha switches between 0.6 and 1 on each pass.
            if (renderer.color.a == 0.6f)
            {
                renderer.SetAlpha(1f);
            }

            else
            {
                renderer.SetAlpha(0.6f);
            }

            times--;

            yield return new WaitForSeconds(0.2f);
        }

        gameObject.layer = 0;
    }

    public void StopSkateSound()
    {
        audiosource.Stop();
    }

    public IEnumerator WaitEndGame()
    {
        deathTime = Time.realtimeSinceStartup;
        GameInfo.bGameInProgress = false;
        DeathOverlay.EnableOverlay();

        // This busy-waits in real time for deathWait seconds after the death time was recorded.
        while (deathTime + deathWait > Time.realtimeSinceStartup)
        {
            yield return null;
        }

        // The death conditions are checked again before the state changes, so the switch happens
        // only if the player is still dead and not already in that state.
        if (health <= 0 && deathState != null && stateMachine.currentState.GetType() != deathState.GetType())
        {
            stateMachine.ChangeState(deathState);
        }
    }

    private void Update()
    {
        UpdateEnergyLevel();
        CheckGodMode();
        CheckRoadside(6f);
    }

    private void UpdateEnergyLevel()
    {
        // Energy at 0 or below deals 100 damage every frame until the player dies or energy rises
        // again.
        if (energy <= 0)
        {
            TakeDamage(100);
        }

        energy = Mathf.Min(energy, 24f);

        if (bar != null)
        {
            bar.transform.localScale = new Vector3(1, energy * energyScale, 1);
        }
    }

    /// <summary>
    /// Near-miss reward. While a car is within 0.17 units to either side, speed is 2.4 and energy
    /// rises by 1, first 0.09 seconds after the car arrives and then every 0.65 seconds. Riding
    /// beside a car for 1.5 seconds gives +1 at 0.09, 0.74 and 1.39 seconds, so 3 energy. With no
    /// car nearby, speed returns to 2 and the first-tick delay resets.
    /// </summary>
    public void RayTimer()
    {
        if (bGodMode)
        {
            return;
        }

        if (RayCheck())
        {
            speed = 2.4f;
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                energy += 1;
                timer = 0.65f;
            }
        }

        else
        {
            timer = 0.09f;
            speed = 2;
        }
    }

    /// <summary>
    /// Two short horizontal rays, right then left. Reading the tag of a ray that hit nothing
    /// throws, and the catch turns that into "no car on this side".
    /// </summary>
    private bool RayCheck()
    {
        Debug.DrawRay(transform.position, transform.right * flyByRadius, Color.red);
        Debug.DrawRay(transform.position, -transform.right * flyByRadius, Color.red);

        try
        {
            if (Physics2D.Raycast(transform.position, Vector2.right, flyByRadius).collider.tag == "Car")
            {
                return true;
            }
        }

        catch (Exception) { }

        try
        {
            RaycastHit2D leftHit = Physics2D.Raycast(transform.position, Vector2.left, flyByRadius);
            if (leftHit.collider.tag == "Car")
            {
                return true;
            }
        }

        catch (Exception) { }

        return false;
    }

    private void CheckRoadside(float raycastLength)
    {
        // The ray starts 1 unit left of the player at the checkLine height and runs 6 units to the
        // right.
        Vector3 raycastOrigin = new Vector3(transform.position.x - 1f, transform.position.y + checkLine, transform.position.z);

        Debug.DrawRay(raycastOrigin, transform.right * raycastLength, Color.blue);

        try
        {
            RaycastHit2D hitRight;
            // The mask includes every layer except layer 8.
            int layerMask = 1 << 8;
            layerMask = ~layerMask;
            hitRight = Physics2D.Raycast(raycastOrigin, Vector2.right, raycastLength, layerMask);
            if (hitRight.collider.tag == "Road")
            {
                // This is updated only when a "Road" collider is hit. Otherwise the last found
                // edge is kept.
                roadBlockRight = hitRight.point.x;
            }
        }

        catch (Exception) { }
    }

    public void ActivateGodmode(float duration)
    {
        gameObject.layer = LayerMask.NameToLayer("Ignore cars");
        godTimeRemaining = duration;
        bGodMode = true;
        // Clearing this flag lets CheckGodMode start a new flicker when the renewed time runs low.
        bGodCoroutine = false;
        godParticles.SetActive(true);
        gameObject.GetRenderer().SetAlpha(0.6f);
    }

    public void ActivateMoveLeft()
    {
        // Movement flags exist only on STATE_PlayerGlobal, so input in any other state is ignored.
        // The same guard applies to the three methods below.
        if (stateMachine.currentState.GetType() != typeof(STATE_PlayerGlobal))
        {
            return;
        }

        ((STATE_PlayerGlobal)stateMachine.currentState).moveLeft = true;

        MovementButton.leftButton.Activate();
    }

    public void DeactivateMoveLeft()
    {
        if (stateMachine.currentState.GetType() != typeof(STATE_PlayerGlobal))
        {
            return;
        }

        ((STATE_PlayerGlobal)stateMachine.currentState).moveLeft = false;

        MovementButton.leftButton.Deactivate();
    }

    public void ActivateMoveRight()
    {
        if (stateMachine.currentState.GetType() != typeof(STATE_PlayerGlobal))
        {
            return;
        }

        ((STATE_PlayerGlobal)stateMachine.currentState).moveRight = true;

        MovementButton.rightButton.Activate();
    }

    public void DeactivateMoveRight()
    {
        if (stateMachine.currentState.GetType() != typeof(STATE_PlayerGlobal))
        {
            return;
        }

        ((STATE_PlayerGlobal)stateMachine.currentState).moveRight = false;

        MovementButton.rightButton.Deactivate();
    }

    private void CheckGodMode()
    {
        if (!bGodMode)
        {
            return;
        }

        godTimeRemaining -= Time.deltaTime;
        if (godTimeRemaining <= 0f)
        {
            // When god mode expires, the player returns to layer 0 so cars hit again, the
            // particles hide, and the sprite is made fully opaque.
            bGodMode = false;
            bGodCoroutine = false;
            gameObject.layer = 0;
            godParticles.SetActive(false);
            gameObject.GetRenderer().SetAlpha(1f);
        }

        else
        {
            // In the last 2 s of god mode, start the flicker once; it stops itself when bGodMode
            // or bGodCoroutine clears.
            if (!bGodCoroutine && godTimeRemaining <= 2f)
            {
                bGodCoroutine = true;
                StartCoroutine(FlickerAlpha());
            }
        }
    }

    private IEnumerator FlickerAlpha()
    {
        SpriteRenderer renderer = gameObject.GetRenderer();

        // The alpha toggles between 0.6 and 1 every 0.3 seconds until CheckGodMode clears either
        // flag.
        while (bGodMode && bGodCoroutine)
        {
            if (renderer.color.a == 0.6f)
            {
                renderer.SetAlpha(1f);
            }

            else
            {
                renderer.SetAlpha(0.6f);
            }

            yield return new WaitForSeconds(0.3f);
        }
    }

    public void ActivateStopwatch(float duration)
    {
        TimeScaler.ActivateSlowmotion(duration);
    }

    private IEnumerator CountdownStopwatch(float duration)
    {
        yield return new WaitForSeconds(duration);

        Time.timeScale = 1;
    }
}
