/*
 * Runs the player's movement and gameplay reactions each frame while MainScript reports
 * GameRunning. The CharacterController carries the player forward, applies gravity, takes swipe
 * jumps and tap dashes, and accelerometer tilt steers it sideways within x -6 to 6. Trigger
 * contacts with tagged objects are judged against MainScript.playerState: they end the run, clear
 * the object, start a power-up or collect coins. Each power-up is ended later by an Invoke of
 * ResetPlayerState. Game over is entered through GameOverFall or GameOverHit, and Update handles
 * it once, guarded by isGameover. Landing on a Platform clears isJumping, which is what allows the
 * next jump.
 */
using UnityEngine;
using System.Collections;

public class MovementScript : MonoBehaviour
{

    /// <summary>
    /// Receives the game-over delay, power-up bar durations and multiplier label updates.
    /// </summary>
    public ClickManager clickManager;
    public GameObject shadow;
    public GameObject runningPuff;
    /// <summary>
    /// Child "Dash_FBX": shown while dashing or boosted, hidden when either ends and on game over.
    /// </summary>
    private  GameObject dashFbx;

    private VirtualStore virtualStore;
    /// <summary>
    /// Durations in seconds, read in Start from VirtualStore.checkLevel for each stored upgrade
    /// level; each is used as the Invoke delay for ResetPlayerState and passed to the power-up bar.
    /// </summary>
    private float magnetTime, boostTime, shielsTime, multiplierTime;

    /// <summary>
    /// Tilt captured in Start as the rest reference; only NormalizeAccelerometer reads it.
    /// </summary>
    private Vector3 zeroAc;

    private Vector3 curAc;

    private Vector3 startVec;

    /// <summary>
    /// While false, OnTriggerEnter skips the obstacle, Thorn, Blade and Fire checks;
    /// ResetPlayerState clears it for 3 seconds after a boost or shield ends.
    /// </summary>
    private bool canHitObstacles;

    /// <summary>
    /// Forward units per second. Awake raises it to 70 if HomeBtmClickCount &gt; 0, Update adds 2
    /// per step while below 100, and dash or boost set 110 and later restore speedBeforeBoost.
    /// </summary>
    public float  speed = 10;
    public float gravity = 20.0f;
    public float jumpSpeed = 8.0f;
    /// <summary>
    /// Persists between frames, so y keeps accumulating gravity while airborne; x and z are reset
    /// to forward*speed only on grounded frames.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;

    private MainScript mainScript;
    private SwipeScript swipeScript;
    private ScoreManager scoreManager;
    private PoolingScript poolingScript;
    private CameraFollow cameraFollow;

    public GameObject[] coinPfxArr;
    public GameObject ObstaclePFX;
    public GameObject powerUpPFX;
    public GameObject magnetPFX;
    public GameObject shiledPFX;

    private AudioManager audioManager;

    private GameObject cameraGo;

    private Transform obstaclePFXTransform;
    private Transform powerUpPFXTransform;

    private CharacterController controller;

    private GameObject gameManager;
    private GameObject horse;

    public PlayerAnimations playerAnimation;

    /// <summary>
    /// Latch so the game-over branches in Update run only once.
    /// </summary>
    public bool isGameover = false;

    /// <summary>
    /// This frame's sideways tilt step from UseAccelerometer; while isGong its sign picks the right
    /// or left lean animation.
    /// </summary>
    Vector3 dir;

    private float tiltangle;
    /// <summary>
    /// Starts true, so no jump is possible until the first Platform contact clears it.
    /// </summary>
    private bool isJumping = true;

    /// <summary>
    /// gongState is set by the Gong trigger, and the next BoostJump trigger then starts flight
    /// (isGong). Landing on a Platform clears both flags.
    /// </summary>
    public bool isGong = false, gongState = false;

    public AnimationClip[] animationClip;

    float accelerometerSpeed;
    /// <summary>
    /// scoreManager.timeCounter value at which the next speed increase happens.
    /// </summary>
    float timeIntervalToIncreaseSpeed;
    /// <summary>
    /// Speed to restore when a dash or boost ends.
    /// </summary>
    float speedBeforeBoost;

    Transform _transform;

    /// <summary>
    /// True from a tap dash until ResetPlayerAnimation ends it. While set, further taps are ignored
    /// and obstacles are destroyed on contact. A Boost trigger also clears it.
    /// </summary>
    [HideInInspector]
    public bool _dash = false;

    /// <summary>
    /// Caches scene references; needs an object named CameraGo with an AudioManager child, and a
    /// Dash_FBX child on this object.
    /// </summary>
    void Awake()
    {
        canHitObstacles = true;
        isJumping = true;
        if (PlayerPrefs.GetInt("HomeBtmClickCount") > 0)
        {
            speed = 70;
        }

        // The int overload of Random.Range excludes the max, so the first speed increase comes at
        // 90 to 119 seconds.
        timeIntervalToIncreaseSpeed = Random.Range(90, 120);

        _transform = transform; 

        obstaclePFXTransform = ObstaclePFX.transform;
        powerUpPFXTransform = powerUpPFX.transform;

        cameraGo = GameObject.Find("CameraGo");

        cameraFollow = cameraGo.GetComponent<CameraFollow>();

        audioManager = cameraGo.transform.FindChild("AudioManager").GetComponent<AudioManager>();

        dashFbx = _transform.FindChild("Dash_FBX").gameObject;
    }

    /// <summary>
    /// Calibrates tilt, fetches the GameManager components and reads the upgrade durations; these
    /// must be ready before the first Update.
    /// </summary>
    void Start()
    {
        zeroAc = Input.acceleration;
        curAc = Vector3.zero;

        accelerometerSpeed = 60;

        controller = GetComponent<CharacterController>();

        gameManager = GameObject.Find("GameManager");
        mainScript = gameManager.GetComponent<MainScript>();
        swipeScript = gameManager.GetComponent<SwipeScript>();
        scoreManager = gameManager.GetComponent<ScoreManager>();
        poolingScript = gameManager.GetComponent<PoolingScript>();
        virtualStore = gameManager.GetComponent<VirtualStore>();

        magnetTime = virtualStore.checkLevel(PlayerPrefs.GetInt("MagnetLevel"));
        shielsTime = virtualStore.checkLevel(PlayerPrefs.GetInt("ShieldLevel"));
        boostTime = virtualStore.checkLevel(PlayerPrefs.GetInt("BoostLevel"));
        multiplierTime = virtualStore.checkLevel(PlayerPrefs.GetInt("MultiplierLevel"));


        // Puts the player in the centre lane at x 0, keeping y and z.
        _transform.position = new Vector3(0, _transform.position.y, _transform.position.z);
        horse = transform.FindChild("Horse animation 1").gameObject;
        playerAnimation = PlayerAnimations.None;

        // Needs horse, found just above, so this call must come after it.
        InitializeAnimationProperties();
    }

    void Update()
    {
        if (mainScript.gameState == GameState.GameRunning)
        {
            UseCharacterController();
            UseAccelerometer();

            // Example: at speed 70 with the threshold at 100 s, once timeCounter passes 100 speed
            // becomes 72, gravity 22 more than before, and the next threshold becomes about 120.
            // The speed < 100 check caps speed at 100 (98 becomes 100, then no more steps).
            if (scoreManager.timeCounter > timeIntervalToIncreaseSpeed)
            {
                if (speed < 100)
                {
                    speed += 2;

                    if (gravity < 90)
                    { gravity += 2; }

                    timeIntervalToIncreaseSpeed = scoreManager.timeCounter + 20;
                }
            }

            // During gong flight gravity is 0, so y is eased toward 20 at 60 units/s when boosted
            // or 20 otherwise, and a lean clip is blended from the tilt sign.
            if (isGong)
            {
                if (mainScript.playerState == PlayerState.Boost)
                {
                    _transform.position = Vector3.MoveTowards(_transform.position, new Vector3(_transform.position.x, 20, _transform.position.z), Time.deltaTime * 60);
                }
                else
                {
                    _transform.position = Vector3.MoveTowards(_transform.position, new Vector3(_transform.position.x, 20, _transform.position.z), Time.deltaTime * 20);
                }

                if (dir.x > 0)
                {
                    PlayMoveRightAnimation();
                }
                else
                {
                    PlayMoveLeftAnimation();
                }
            }


            // Falling below y -50 ends the run; the GameOverFall branch below handles it in the
            // same frame.
            if (_transform.position.y < -50)
            {
                speed = 30;
                gravity = 100;
                mainScript.gameState = GameState.GameOverFall;
            }
        }

        // Switching to GameOver keeps this branch from repeating. The effects are hidden,
        // clickManager gets a 0 delay, and one more gravity step is applied with no horizontal
        // motion.
        if (mainScript.gameState == GameState.GameOverFall && !isGameover)
        {
            isGameover = true;
            mainScript.gameState = GameState.GameOver;
            dashFbx.SetActiveRecursively(false);
            runningPuff.SetActiveRecursively(false);
            clickManager.GameOver(0);

            moveDirection.x = 0f;
            moveDirection.z = 0;
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }

        // Hit ending: same latch as the fall branch, but it plays the death clip, hides the shadow
        // and passes a 1.5 second delay.
        if (mainScript.gameState == GameState.GameOverHit && !isGameover) // cos its caling two times
        {
            isGameover = true;
            mainScript.gameState = GameState.GameOver;
            dashFbx.SetActiveRecursively(false);
            runningPuff.SetActiveRecursively(false);
            PlayDeathAnimation();
            shadow.SetActiveRecursively(false);
            clickManager.GameOver(1.5f);
        }
    }

    /// <summary>
    /// Only a grounded frame rebuilds moveDirection. A swipe up is consumed only when grounded and
    /// not already jumping. A tap is consumed every frame it appears, but a dash starts only when
    /// the dash clip is not playing, the player is not boosted and _dash is false.
    /// </summary>
    void UseCharacterController()
    {
        if (controller.isGrounded == true)
        {
            moveDirection = _transform.forward * speed;
            if (swipeScript.swipeDirection == SwipeDirection.UP && !isJumping)
            {
                isJumping = true;
                swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
                moveDirection.y = jumpSpeed;
                shadow.SetActiveRecursively(false);
                runningPuff.SetActiveRecursively(false);

                PlayJumpAnimation();
            }
        }

        if (swipeScript.isTap)
        {
            swipeScript.isTap = false;
            if (!(horse.animation.IsPlaying(animationClip[3].name)) && mainScript.playerState != PlayerState.Boost && !_dash)
            {
                PlayDashAnimation();

                audioManager.PlayDashSound();

                // An airborne dash also replaces moveDirection with forward*speed, discarding the
                // accumulated vertical velocity, so the fall starts over from that point.
                if (isJumping)
                {
                    if (mainScript.playerState != PlayerState.Boost)
                    {
                        speedBeforeBoost = speed;
                        speed = 110;
                        moveDirection = _transform.forward * speed;
                        dashFbx.SetActiveRecursively(true);
                        _dash = true;
                        // The dash ends after the dash clip length plus 0.4 s;
                        // ResetPlayerAnimation then restores speedBeforeBoost unless a boost began
                        // in the meantime.
                        StartCoroutine(ResetPlayerAnimation(horse.animation[animationClip[3].name].clip.length + 0.4f, true));
                    }
                }
                else
                {
                    if (mainScript.playerState != PlayerState.Boost)
                    {
                        speedBeforeBoost = speed;
                        speed = 110;
                        dashFbx.SetActiveRecursively(true);
                        _dash = true;
                        StartCoroutine(ResetPlayerAnimation(horse.animation[animationClip[3].name].clip.length + 0.4f, true));
                    } 
                }
            }
        }

        // Gravity is applied every frame, grounded or not; on the ground the next grounded frame
        // overwrites moveDirection again.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// Only the x tilt is used. A vector longer than 1 is normalised, so each frame's step is at
    /// most deltaTime*60 units. Example: tilt 0.5 at 60 fps moves 0.5*(1/60)*60 = 0.5 units. The
    /// result is clamped to x -6..6.
    /// </summary>
    void UseAccelerometer()
    {
        dir = Vector3.zero;
        dir.x = Input.acceleration.x;

        if (dir.sqrMagnitude > 1)
        {
            dir.Normalize();
        }

        dir *= Time.deltaTime;
        _transform.Translate(dir.x * accelerometerSpeed, 0, 0);

        _transform.position = new Vector3(Mathf.Clamp(_transform.position.x, -6, 6), _transform.position.y, _transform.position.z);
    }

    /// <summary>
    /// Steers from the y tilt measured against the calibrated zeroAc, smoothed by a lerp at rate 5
    /// per second, with the same x clamp.
    /// </summary>
    void NormalizeAccelerometer()
    {
        curAc = -Vector3.Lerp(curAc, Input.acceleration - zeroAc, Time.deltaTime * 5);
        _transform.Translate(curAc.y * 10, 0, 0);

        _transform.position = new Vector3(Mathf.Clamp(_transform.position.x, -6, 6), _transform.position.y, _transform.position.z);
    }

    #region  AnimationSupportedFunctions

    public void PlayRunAnimation()
    {
        horse.animation.CrossFade(animationClip[0].name);
    }

    /// <summary>
    /// Rewinds the jump clip, because ClampForever would otherwise leave it on its last frame from
    /// the previous jump.
    /// </summary>
    void PlayJumpAnimation()
    {
        horse.animation[animationClip[1].name].time = 0.0f;
        horse.animation.CrossFade(animationClip[1].name);
    }

    void PlayDeathAnimation()
    {
        horse.animation.Play(animationClip[2].name);
    }

    /// <summary>
    /// StopAll makes the dash clip replace whatever was playing.
    /// </summary>
    void PlayDashAnimation()
    {
        horse.animation.Play(animationClip[3].name, PlayMode.StopAll);
    }

    void PlayFlyAnimation()
    {
        horse.animation.CrossFade(animationClip[4].name);
    }

    /// <summary>
    /// Blend layers the lean on top of the current clip instead of replacing it.
    /// </summary>
    void PlayMoveLeftAnimation()
    {
        horse.animation.Blend(animationClip[5].name);
    }

    void PlayMoveRightAnimation()
    {
        horse.animation.Blend(animationClip[6].name);
    }

    /// <summary>
    /// Clip indices 0 to 6 are shared by the Play helpers, so animationClip needs at least seven
    /// entries. ClampForever keeps the jump and dash clips on their last frame until another clip
    /// replaces them, for example PlayRunAnimation on landing or after a dash.
    /// </summary>
    void InitializeAnimationProperties()
    {
        horse.animation[animationClip[0].name].speed = 1.3f;
        horse.animation[animationClip[0].name].wrapMode = WrapMode.Loop;

        horse.animation[animationClip[1].name].speed = 0.65f;
        horse.animation[animationClip[1].name].wrapMode = WrapMode.ClampForever;

        horse.animation[animationClip[2].name].speed = 1.0f;
        horse.animation[animationClip[2].name].wrapMode = WrapMode.Once;

        horse.animation[animationClip[3].name].speed = 1.0f;
        horse.animation[animationClip[3].name].wrapMode = WrapMode.ClampForever;

        horse.animation[animationClip[4].name].speed = 0.5f;
        horse.animation[animationClip[4].name].wrapMode = WrapMode.Loop;

        horse.animation[animationClip[5].name].speed = 1.0f;
        horse.animation[animationClip[5].name].wrapMode = WrapMode.Once;

        horse.animation[animationClip[6].name].speed = 1.0f;
        horse.animation[animationClip[6].name].wrapMode = WrapMode.Once;
    }


    #endregion AnimationSupporedFunciotns

    /// <summary>
    /// Counts as landing only on the first Platform contact while jumping, outside game over. Gong
    /// flight flags are cleared here, but gravity is restored separately by ResetGong.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (isJumping)
        {
            if (hit.collider.tag == "Platform" && mainScript.gameState != GameState.GameOver)
            {
                isJumping = false;
                shadow.SetActiveRecursively(true);
                runningPuff.SetActiveRecursively(true);
                PlayRunAnimation();
   
                if (isGong)
                {
                    isGong = false;
                    gongState = false;
                }
      
            }
        }
    }

    /// <summary>
    /// Each tag is tested independently, and obstacle tags are ignored while canHitObstacles is
    /// false.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "TutCollider")
        {
            mainScript.ShowTutText();
        }

        if (canHitObstacles)
        {
            if (collider.tag == "obstacle")
            {
                // The player survives an obstacle if the dash clip is playing, _dash is set, or
                // the state is Shield, Boost or Gong. The obstacle's parent is hidden and the hit
                // effect shows for 1 s. A dashed obstacle is counted only when the dash clip
                // itself is playing.
                if (horse.animation.IsPlaying(animationClip[3].name) || mainScript.playerState == PlayerState.Shield
                || mainScript.playerState == PlayerState.Boost || mainScript.playerState == PlayerState.Gong || _dash)
                {
                    collider.transform.parent.gameObject.SetActiveRecursively(false);
                    ObstaclePFX.SetActiveRecursively(true);

                    Invoke("DeactivateObstaclePfx", 1f);

                    if (horse.animation.IsPlaying(animationClip[3].name))
                    {
                        scoreManager.AddDashedObstacles();
                    }

                    cameraFollow.startCameraShake = true;
                }
                else
                {
                    mainScript.gameState = GameState.GameOverHit;
                    PlayDeathAnimation();
                }
            }
 
            // Under Shield or Boost a Thorn is passed through and left in place; Blade and Fire
            // below are removed instead.
            if (collider.tag == "Thorn")
            {
                if (mainScript.playerState == PlayerState.Shield || mainScript.playerState == PlayerState.Boost)
                {}
                else
                { mainScript.gameState = GameState.GameOverHit; }
            }

            if (collider.tag == "Blade")
            {
                if (mainScript.playerState == PlayerState.Shield || mainScript.playerState == PlayerState.Boost)
                {
                    collider.transform.parent.gameObject.SetActiveRecursively(false);
                }
                else
                { mainScript.gameState = GameState.GameOverHit; }
            }

            if (collider.tag == "Fire")
            {
                if (mainScript.playerState == PlayerState.Shield || mainScript.playerState == PlayerState.Boost)
                {
                    collider.transform.parent.gameObject.SetActiveRecursively(false);
                }
                else
                { mainScript.gameState = GameState.GameOverHit; }
            }
        }
        
        if (collider.tag == "BoostBrokken")
        {
            if (mainScript.playerState == PlayerState.Boost)
            {
                mainScript.ActivateBrokkentrackCollider();
            }
        }
    

        if (collider.tag == "JumpCol")
        {
            scoreManager.AddJumpObstacles();
        }

        // Each power-up is taken only from the Ordinary state, so only one is active at a time;
        // one touched in another state stays in the world.
        if (collider.tag == "Shield")
        {
            if (mainScript.playerState == PlayerState.Ordinary)
            {
                powerUpPFX.SetActiveRecursively(true);
                Invoke("DeactivatePowerUpPfx", 1f);

                shiledPFX.SetActiveRecursively(true);
                mainScript.generateNextPowerUp = false;
                mainScript.playerState = PlayerState.Shield;
                Invoke("ResetPlayerState", shielsTime);
                collider.transform.parent.gameObject.SetActiveRecursively(false);
                clickManager.ShowPowerupBar(shielsTime);
                audioManager.PlayPowerUpSound();
            }
        }

        if (collider.tag == "Boost")
        {
            // Cleared whether or not the boost is taken, so a dash under way is no longer treated
            // as a dash.
            _dash = false;
            if (mainScript.playerState == PlayerState.Ordinary)
            {
                powerUpPFX.SetActiveRecursively(true);
                Invoke("DeactivatePowerUpPfx", 1f);

                mainScript.playerState = PlayerState.Boost;
                mainScript.generateNextPowerUp = false;
                scoreManager.scoreMultiplier = 2;
                gravity = 100;
                Invoke("ResetPlayerState", boostTime);
                // During a dash speedBeforeBoost already holds the pre-dash speed, so it is kept.
                // Example: speed 70, tap sets it to 70 and speed to 110; a boost then keeps 70 for
                // ResetPlayerState.
                if (!(horse.animation.IsPlaying(animationClip[3].name)))
                { speedBeforeBoost = speed; }
                speed = 110;
                jumpSpeed = 40;
                collider.transform.parent.gameObject.SetActiveRecursively(false);
                clickManager.ShowPowerupBar(boostTime);
                audioManager.PlayPowerUpSound();

                dashFbx.SetActiveRecursively(true);
            }
        }

        if (collider.tag == "Magnet")
        {
            if (mainScript.playerState == PlayerState.Ordinary)
            {
                powerUpPFX.SetActiveRecursively(true);
                Invoke("DeactivatePowerUpPfx", 1f);

                magnetPFX.SetActiveRecursively(true);
                mainScript.playerState = PlayerState.Magnet;
                mainScript.generateNextPowerUp = false;
                Invoke("ResetPlayerState", magnetTime);
                collider.transform.parent.gameObject.SetActiveRecursively(false);
                clickManager.ShowPowerupBar(magnetTime);
                audioManager.PlayPowerUpSound();
            } 
        }

        if (collider.tag == "Multiplier")
        {
            if (mainScript.playerState == PlayerState.Ordinary)
            {
                powerUpPFX.SetActiveRecursively(true);
                Invoke("DeactivatePowerUpPfx", 1f);

                mainScript.playerState = PlayerState.Multiplier;
                mainScript.generateNextPowerUp = false;
                // Adds one to the current multiplier; ResetPlayerState subtracts one (1 to 2 and
                // back to 1).
                scoreManager.scoreMultiplier = scoreManager.scoreMultiplier + 1;
                Invoke("ResetPlayerState", multiplierTime);
                collider.transform.parent.gameObject.SetActiveRecursively(false);
                clickManager.ShowPowerupBar(multiplierTime);
                clickManager.SetMultiplierLabel(scoreManager.scoreMultiplier);
                audioManager.PlayPowerUpSound();
            }
        }

        // After a Gong, this starts flight with gravity 0 for 8 s until ResetGong; otherwise, only
        // when boosted, it launches with jumpSpeed, which is 40 during a boost.
        if (collider.tag == "BoostJump")
        {
            if (gongState)
            {
                gravity = 0;
                isGong = true;
                Invoke("ResetGong", 8f);
                PlayJumpAnimation();
                isJumping = true;
                PlayFlyAnimation();
            }
            else if (mainScript.playerState == PlayerState.Boost)
            {
                moveDirection.y = jumpSpeed;
                PlayJumpAnimation();
                isJumping = true;
            }
        }

        if (collider.tag == "Coins")
        {
            // Uses the first inactive coin effect; if all are active no effect shows, but the coin
            // is still counted.
            foreach (GameObject coinPfx in coinPfxArr)
            {
                if (!coinPfx.active)
                {
                    coinPfx.SetActiveRecursively(true);
                    StartCoroutine(DeactivateCoinPfx(coinPfx));
                    break;
                }
            }

            scoreManager.SaveCoins(1);
            collider.gameObject.SetActiveRecursively(false);
            audioManager.PlayCoinGrabSound();
        }

        // Lays out ahead of the player at x 0 and y +15. Coins start at z +150; PlaceCoins steps
        // before each coin, so with step 8 they run from +158 to +230. The gong pattern sits at
        // +300, and a second coin run starts from +350.
        if (collider.tag == "Gong")
        {
            gongState = true;
            Vector3 positon = transform.position + new Vector3(0, 15, 150);
            positon.x = 0 ;
            poolingScript.PlaceCoins(10, new Vector3(0, 0, 8), positon);
            positon += new Vector3(0, 0, 150);
            poolingScript.ActivatePatternGong(positon);
            positon += new Vector3(0, 0, 50);
            poolingScript.PlaceCoins(10, new Vector3(0, 0, 8), positon);
        }
    }

    /// <summary>
    /// Called by Invoke when a power-up's time runs out; it undoes the current state's effects and
    /// then returns to Ordinary. Boost sets the multiplier back to 1, sets jumpSpeed 30 and gravity
    /// 65, and, like Shield, grants 3 seconds without obstacle hits.
    /// </summary>
    void ResetPlayerState()
    {
        if (mainScript.playerState == PlayerState.Boost)//boost
        {
            speed = speedBeforeBoost;
            scoreManager.scoreMultiplier = 1;

            dashFbx.SetActiveRecursively(false);
            jumpSpeed = 30;
            gravity = 65;
            canHitObstacles = false;
            Invoke("AlowPlayerHitObstacles", 3);
        }
        else if (mainScript.playerState == PlayerState.Shield)//shield
        {
            shiledPFX.SetActiveRecursively(false);
            canHitObstacles = false;
            Invoke("AlowPlayerHitObstacles", 3);
        }
        else if (mainScript.playerState == PlayerState.Magnet)//mangnet
        {
            magnetPFX.SetActiveRecursively(false);
        }
        else if (mainScript.playerState == PlayerState.Gong)//gong
        {
           
        }
        else if (mainScript.playerState == PlayerState.Multiplier)//multiplier
        {
            scoreManager.scoreMultiplier--;
            clickManager.SetMultiplierLabel(scoreManager.scoreMultiplier);
        }

        mainScript.generateNextPowerUp = true;
        mainScript.playerState = PlayerState.Ordinary;
    }

    void AlowPlayerHitObstacles()
    { 
        canHitObstacles = true;
    }

    public void OnContinue()
    {
        speed = 70;
    }

    /// <summary>
    /// Does nothing if the game is over. The dash speed is restored only for a dash that no boost
    /// overtook, and the run clip always resumes.
    /// </summary>
    IEnumerator ResetPlayerAnimation(float time, bool IsDash = false)
    {
        yield return new WaitForSeconds(time);

        if (mainScript.gameState != GameState.GameOver)
        {
            if (IsDash && mainScript.playerState != PlayerState.Boost)
            {
                speed = speedBeforeBoost;
                dashFbx.SetActiveRecursively(false);

                _dash = false;
            }
            PlayRunAnimation();
        }
    }

    /// <summary>
    /// Invoked 8 s after gong flight begins, ending the zero-gravity float.
    /// </summary>
    void ResetGong()
    {
        gravity = 70;
    }

    void DeactivateObstaclePfx()
    { ObstaclePFX.SetActiveRecursively(false); }

    /// <summary>
    /// Returns the coin effect to the pool after 1 second.
    /// </summary>
    IEnumerator DeactivateCoinPfx(GameObject coinPfx)
    {
        yield return new WaitForSeconds(1);
        coinPfx.SetActiveRecursively(false);
    }

    void DeactivatePowerUpPfx()
    { powerUpPFX.SetActiveRecursively(false); }
}
