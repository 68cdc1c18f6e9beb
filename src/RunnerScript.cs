/*
 * Runs the game from a single component on the player character: the running and jumping loop,
 * every menu and overlay, a rocket shop, and the saved progress. Update limits the game logic to
 * about 30 steps a second and calls updateState. updateState moves the runner according to the
 * static gamestate, while OnGUI draws the screen for that same state and changes the state when
 * buttons are pressed. Physics callbacks keep ground-contact flags up to date and switch to the
 * crash states. Progress is kept in fields and in Globals, written to PlayerPrefs by saveGameState
 * and read back by loadGameState. Store purchases go out by message to a Purchaser object, and
 * purchaseSuccessful credits them by product id.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class RunnerScript : MonoBehaviour
{
    /// <summary>
    /// track logs every screen view through this reference, so it has to be set on the component
    /// before any tracked screen is shown.
    /// </summary>
    public GoogleAnalyticsV3 googleAnalytics;
    /// <summary>
    /// Volume from 0 to 1, set by the settings slider. It is applied to the AudioSource on
    /// FollowCamera whenever music starts or the slider moves, and it is saved with the other
    /// preferences.
    /// </summary>
    public float musicVolume = 1.0f;
    /// <summary>
    /// Nothing in the code shown reads or writes this flag.
    /// </summary>
    public bool guiButtonPressedBool;
	
	/// <summary>
	/// Current screen or phase, always one of the GAME_STATE_ values. It is static, so every
	/// instance shares it and it keeps its value across scene loads until Start assigns it again.
	/// </summary>
	[System.NonSerialized]
	public static int gamestate;
    /// <summary>
    /// The state to return to when the settings, shop, help or quit prompt is closed. Each of those
    /// is entered by storing the current state here first.
    /// </summary>
    public int oldgamestate;
    /// <summary>
    /// The state under an open message box. showMessage stores it, and every close or buy button in
    /// a message restores it.
    /// </summary>
    public int premessageboxgamestate;
    /// <summary>
    /// Selects which message layout OnGUI draws. It is compared against the MESSAGE_TYPE_ fields.
    /// </summary>
    public int messagetype;
    /// <summary>
    /// The 1-based level number shown in the unlock box. It is appended to the unlock product id
    /// when a purchase is made.
    /// </summary>
    public int messageleveltobeupgraded;
    /// <summary>
    /// Text shown by the plain-text and not-enough-coins message boxes.
    /// </summary>
    public string msgboxMessage;
    //Buttons
    public GUIStyle playButtonStyle;
    public GUIStyle shareButtonStyle;
    public GUIStyle settingsButtonStyle;
    public GUIStyle playAgainButtonStyle;
    public GUIStyle pauseButtonStyle;
    public GUIStyle resumeButtonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle restoreButtonStyle;
    public GUIStyle rocketButtonStyle;
    public GUIStyle fireButtonStyle;
    public GUIStyle freeRocketButtonStyle;
    public GUIStyle nextLevelButtonStyle;
    public GUIStyle allLevelsButtonStyle;
    public GUIStyle allLevelsDisabledButtonStyle;
    public GUIStyle messageBGStyle;
    public GUIStyle bonusWelcomBGStyle;
    public GUIStyle okButtonStyle;
    public GUIStyle buyButtonStyle;
    public GUIStyle removeAdsButtonSylte;
    public GUIStyle helpButtonStyle;
    public GUIStyle crossButtonStyle;
    public GUIStyle nextButtonStyle;
    public GUIStyle doneButtonStyle;
    //buying coin packages
    public GUIStyle coinBuyButton300;
    public GUIStyle coinBuyButton1300;
    public GUIStyle coinBuyButton2200;
    public GUIStyle coinBuyButton4500;
    public GUIStyle coinBuyButton6000;
    public GUIStyle buyDollar099;
    public GUIStyle buyDollar199;
    public GUIStyle buyDollar299;
    public GUIStyle buyDollar399;
    public GUIStyle buyDollar499;
    //msgbox text style
    public GUIStyle msgboxTextStyle;
    public GUIStyle msgboxTextStyleLeft;


    //img tags
    public Texture blankTexture;
    public Texture missileTexture1;
    public Texture coinTexture1;
    public Texture helpTexture1;
    public Texture helpTexture2;
    public Texture helpTexture3;
    public Texture helpTexture4;
    public Texture helpTexture5;
    public Texture helpTexture6;
    public GUIStyle homeIconStyle;
    public GUIStyle coinButtonStyle;
    public GUIStyle rocketIconStyle;

    /// <summary>
    /// 0 until the first tap or click on the main menu, after which updateState sets it to 1 and
    /// OnGUI starts drawing the main menu buttons. It is static, so Start clears it on every scene
    /// load.
    /// </summary>
    [System.NonSerialized]
    public static int showingMenuOnMainMenu;
    
    /// <summary>
    /// Update turns this into Time.timeScale on every frame: 0 while paused, 1 otherwise.
    /// </summary>
    public bool gamePaused;
    
    //Message Types
    public int MESSAGE_TYPE_TEXT;
    public int MESSAGE_TYPE_DAILY_BONUS = 1;
    public int MESSAGE_TYPE_NOT_ENOUGH_COINS = 2;
    public int MESSAGE_TYPE_UNLOCK_LEVEL = 3;
    
    public RotatingCameraScript cameraScript;

    public GameObject rocketLauncherObject;
    /// <summary>
    /// Set by fire. While it is true, fire returns at once. No method in this class sets it back to
    /// false.
    /// </summary>
    public bool rocketInTheAir;
    public GameObject rocketObject;
    
    //Sounds
    public AudioClip explosion1;
    public AudioClip explosion2;
    /// <summary>
    /// Number suffix of the coin group object that showHideCoins is tracking. It starts at 1 and
    /// stops advancing at 100.
    /// </summary>
    public int currentVisibleCoinGroupIndex = 1;
    public int loadLevelFlag;
    public int loadLevelNextLevel;
    /// <summary>
    /// Forward distance moved per logic step. It rises or falls by speedincrement toward maxspeed,
    /// which is 0.6 when running and 0.2 when walking with the launcher out.
    /// </summary>
    public float speed;
    public float maxspeed;
    public float maxrunspeed;
    public float maxwalkspeed;
    public float speedincrement;
    /// <summary>
    /// Multiplier on the device tilt, set from the settings slider in the range 0.2 to 2.2. A
    /// loaded value of 0 means nothing was saved before.
    /// </summary>
    public float accelerationFactor = 1.0f;
    /// <summary>
    /// Help page being shown, 1 to 6. Reaching 7 closes the help screen.
    /// </summary>
    public int helpIndex;
    /// <summary>
    /// Each contact flag is 1 while touching ground, a container or a truck, as maintained by the
    /// collision callbacks. jump and the run animation need at least one of them.
    /// </summary>
    public int isGrounded;
	public int isContainered;
    public int isTrucked;
	/// <summary>
	/// Seconds between logic steps: 1/30, set in Start. lastUpdate is the scaled time of the
	/// previous step.
	/// </summary>
	public float updateFrequency;
	public float lastUpdate;
    /// <summary>
    /// Start z minus current z. It becomes negative as the runner moves toward larger z, so the
    /// score negates it.
    /// </summary>
    public float pixeldistancecovered;
    public float initiallocationz;
    /// <summary>
    /// 0 or 1, flipped by rocketReady. At 1 the runner walks, the launcher and missile are shown,
    /// and the fire button appears.
    /// </summary>
    public int rocketLauncherReady;
    /// <summary>
    /// coins counts pickups in the current run, and totalcoins is the saved balance spent in the
    /// shop. Both rise together in incrementScore and in coin purchases.
    /// </summary>
    public int coins;
    public int totalcoins;
    public int topScore;
    /// <summary>
    /// Meters covered in the current run, recomputed every playing step. It replaces topScore when
    /// larger.
    /// </summary>
    public int score;
    /// <summary>
    /// At 18 the remove-ads button is offered on game over. The remove-ads purchase sets it to 19,
    /// and a loaded 0 is turned back into 18.
    /// </summary>
    public int isAdware = 18;
    /// <summary>
    /// These constants are static and not readonly. OnGUI's last else branch assumes that
    /// SHOWING_MESSAGE and ROCKET_SHOP are the only states not matched earlier.
    /// </summary>
    public static int
        GAME_STATE_MAINMENU = 0,
        GAME_STATE_PLAYING = 1,
        GAME_STATE_OVER = 2,
        GAME_STATE_COLLIDED = 3,
        GAME_STATE_FALLING = 4,
        GAME_STATE_AREYOUSURE = 5,
        GAME_STATE_LEVELCOMPLETE = 6,
        GAME_STATE_SETTINGS = 7,
        GAME_STATE_SHOWING_MESSAGE = 8,
        GAME_STATE_ROCKET_SHOP = 9,
        GAME_STATE_MENU_LEVELS = 10,
        GAME_STATE_HELP = 11;

    /// <summary>
    /// Scene entry point. Its order matters: load saved data, find scene objects, pick the starting
    /// screen, then check the daily bonus, which may open a message over that screen.
    /// </summary>
    public virtual void  Start()
    {
        // Defaults for the first four entries. loadGameState overwrites them from saved keys, and
        // any stored value it does not recognise leaves these defaults in place.
        Globals.lockedLevels[0] = false;
        Globals.lockedLevels[1] = true;
        Globals.lockedLevels[2] = true;
        Globals.lockedLevels[3] = true;
        
        loadLevelFlag = 0;
        loadLevelNextLevel = 0;
        accelerationFactor = 1.0f;
        musicVolume = 1.0f;
        totalcoins = 0;
        isAdware = 18;
        // Must run before anything that reads the saved top score, coins, rockets or bonus dates.
        loadGameState();
        // Sets the throttle baseline so the first step happens one interval after the scene loads.
        lastUpdate =  Time.timeSinceLevelLoad;
        updateFrequency = 1.0f / 30.0f;
        //seconds to wait per update
        rocketLauncherObject = GameObject.Find("RocketLauncher");
        rocketObject = GameObject.Find("Missile");
        rocketObject.SetActive(false);
        rocketLauncherObject.SetActive(false);
        // With a 0.03 increment, running speed builds from 0 to 0.6 in about 20 steps, which is
        // roughly two thirds of a second at 30 steps a second.
        maxspeed = 0.6f;
        maxrunspeed = 0.6f;
        maxwalkspeed = 0.2f;
        speed = 0;
        speedincrement = 0.03f;
        // The scene named "zero" opens on the level picker, and every other scene opens on the
        // main menu. oldgamestate matches the starting state so that backing out of the first
        // overlay returns there.
        if (Application.loadedLevelName == "zero")
        {
            gamestate = GAME_STATE_MENU_LEVELS;
            oldgamestate = GAME_STATE_MENU_LEVELS;
            track("Home Screen");
        }
        else
        {
            gamestate = GAME_STATE_MAINMENU;
            oldgamestate = GAME_STATE_MAINMENU;
            track("Main Menu");
        }
        // The looping idle animation plays behind the menus until Play is pressed.
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().CrossFade("rally");
        gamePaused = false;
        // Stored so the distance, and with it the score, is measured from where this scene put the
        // runner.
        initiallocationz = transform.position.z;
        showingMenuOnMainMenu = 0;
        currentVisibleCoinGroupIndex = 1;
       
        //textstyles
        msgboxTextStyle.normal.textColor = Color.black;
        msgboxTextStyleLeft.normal.textColor = Color.black;

        // Runs last because it may call showMessage. That records the state chosen above as the
        // one to return to, and it needs the bonus dates loaded by loadGameState.
        checkDailyBonus();
        
    }

    /// <summary>
    /// Reloads the scene with build index 0. Every scene object is rebuilt, and Start runs again to
    /// reset the state.
    /// </summary>
    public virtual void  restartGame()
    {
        gotoLevel(0);
    }


    /// <summary>
    /// Unity calls this every frame. It only decides the time scale and whether a logic step is
    /// due.
    /// </summary>
    public virtual void  Update()
    {
        if (gamePaused)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
        // Throttles the per-step logic to about 30 runs a second, so movement amounts per step are
        // tied to this rate rather than to the frame rate. Time.timeSinceLevelLoad is scaled time
        // and stops advancing while timeScale is 0, so updateState does not run while the game is
        // paused, except on a frame whose back key press would otherwise be lost.
        if (Time.timeSinceLevelLoad - lastUpdate <= updateFrequency && !Input.GetKeyDown(KeyCode.Escape))
            return;
        // The step runs before lastUpdate moves, so the next one is due a full interval after this
        // one.
        updateState();
        //update done at the end
        lastUpdate = Time.timeSinceLevelLoad;
	}


    /// <summary>
    /// One logic step. It first handles the back key and "f", then moves or animates the runner
    /// according to gamestate.
    /// </summary>
    public virtual void  updateState()
    {
        // Back/Escape closes settings, the shop and help by returning to oldgamestate, and a
        // message by returning to the state it was shown over.
        // Anywhere else it pauses a running game and asks for quit confirmation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Handle backbutton
            if (gamestate == GAME_STATE_SETTINGS)
            { gamestate = oldgamestate; }
            else if (gamestate == GAME_STATE_SHOWING_MESSAGE || gamestate == GAME_STATE_ROCKET_SHOP || gamestate == GAME_STATE_HELP)
            { gamestate = gamestate == GAME_STATE_SHOWING_MESSAGE ? premessageboxgamestate : oldgamestate; }
            else
            {
                // Pausing before opening the prompt freezes time scale and music. Not re-entering
                // from the prompt keeps oldgamestate pointing at the screen that came before it,
                // which the prompt's No button restores.
                if (gamestate == GAME_STATE_PLAYING)
                    pauseGame();
                if (gamestate != GAME_STATE_AREYOUSURE)
                {
                    oldgamestate = gamestate;
                    gamestate = GAME_STATE_AREYOUSURE;
                }
            }
        }
        // A keyboard shortcut like Escape, but GetKey is true for as long as "f" is held, so it
        // acts on every step. From shop, help or a message it opens the quit prompt, where Escape
        // would have closed them.
        if (Input.GetKey("f"))
        {
            if (gamestate == GAME_STATE_SETTINGS)
            { gamestate = oldgamestate; }
            else
            {
                if (gamestate == GAME_STATE_PLAYING)
                    pauseGame();
                if (gamestate != GAME_STATE_AREYOUSURE)
                {
                    oldgamestate = gamestate;
                    gamestate = GAME_STATE_AREYOUSURE;
                }
            }
        } //end of back button checker
        // The first tap or click reveals the menu buttons. The flag is static, and OnGUI reads it.
        if (gamestate == GAME_STATE_MAINMENU)
        {
            if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
                showingMenuOnMainMenu = 1;
        }
        
        else if (gamestate == GAME_STATE_LEVELCOMPLETE)
        {
            
            // Coasting after the finish line: speed drops 0.008 per step, so from 0.6 it takes 75
            // steps, about 2.5 seconds. The jog animation starts once speed is under half of
            // maxspeed, which is 0.3 while running.
            if (speed > 0)
            {
                transform.Translate(0,0,speed);
                speed -= 0.008f;
                if(speed < maxspeed / 2)
                {
                    GetComponent<Animation>().CrossFade("JogInPlace");    
                }
                
            }
            else
            {
                // Once stopped, this branch repeats on every step while the state lasts. Scene
                // "one" clears entry 1 and scene "two" clears entry 2, opening level 2 or level 3.
                // Progress is saved, music stops, and the top score is updated.
                GetComponent<Animation>().CrossFade("boredidle");
                if (Application.loadedLevelName == "one")
                    Globals.lockedLevels[1] = false;
                else if (Application.loadedLevelName == "two")
                    Globals.lockedLevels[2] = false;

                saveGameState();
                GameObject.Find("FollowCamera").GetComponent<AudioSource>().Stop();
                if (score > topScore)
                {
                    topScore = score;
                    saveGameState();
                }
            }
        }
        else if (gamestate == GAME_STATE_PLAYING)
        {
            // Keeps the runner within the road: x is never below -14, and the upper limit depends
            // on the scene, -3 for "one" and "two" and 15 for "three" and "four".
            if(transform.position.x < (-14))
            {
                Vector3 clampedPosition = transform.position;
                clampedPosition.x = -14;
                transform.position = clampedPosition;
            }
            //2 lanes
            if (Application.loadedLevelName == "one" || Application.loadedLevelName == "two")
            {
                if (transform.position.x > (-3))
                {
                    Vector3 clampedPosition = transform.position;
                    clampedPosition.x = -3;
                    transform.position = clampedPosition;
                }
            }
            else if (Application.loadedLevelName == "three" || Application.loadedLevelName == "four")
            {
                if (transform.position.x > 15)
                {
                    Vector3 clampedPosition = transform.position;
                    clampedPosition.x = 15;
                    transform.position = clampedPosition;
                }
            }
            // Crossing the z of the end marker object finishes the run. The marker is looked up by
            // name on every step.
            if (transform.position.z > GameObject.Find("LevelEndEmptyObject").transform.position.z)
                gamestate = GAME_STATE_LEVELCOMPLETE;
            else
            {
                
                //Handle getting up from grounded
                if (isGrounded != 0 || isContainered !=0 || isTrucked!=0)
                {
                    
                    //choose between Run of Walk animations
                    if (rocketLauncherReady == 0)
                    {
                        GetComponent<Animation>().CrossFade("RunInPlace");
                        maxspeed = maxrunspeed;
                    }
                    else
                    {
                        GetComponent<Animation>().CrossFade("WalkInPlace");
                        maxspeed = maxwalkspeed;
                    }
                    
                }
                else
                    GetComponent<Animation>().Stop();

                // The runner moves first, then speed is adjusted. Below maxspeed it gains 0.03 and
                // at or above it loses 0.03, so it hovers within one increment of the target.
                // Switching to walking at 0.2 brings it down from 0.6 in about 14 steps.
                transform.Translate(0, 0, speed);

                if (speed < maxspeed)
                    speed += speedincrement;
                else
                    speed -= speedincrement;
                // Sideways movement per step is the device's x tilt times accelerationFactor. On a
                // desktop this is normally zero, and the arrow keys move 0.2 instead.
                transform.Translate(Input.acceleration.x * accelerationFactor, 0, 0);
                if (Input.GetKey("left"))
                    transform.Translate(-0.2f, 0, 0);
                if (Input.GetKey("right"))
                    transform.Translate(0.2f, 0, 0);
                
                //------------------------------jump
                if (Input.GetKey("up"))
                    jump();

                // A touch jumps only when GUIUtility.hotControl is 0, meaning no GUI control has
                // claimed the press, so tapping a HUD button does not also jump. A held touch
                // keeps calling jump, but jump only acts while in contact with something.
                if (GUIUtility.hotControl == 0 && Input.touchCount > 0)
                    if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
                        jump();
                //----------------------------------jump
                
                if (rocketLauncherReady == 1)
                {
                    rocketLauncherObject.SetActive(true);
                    rocketObject.SetActive(true);
                }
                else
                {
                    rocketLauncherObject.SetActive(false);
                    rocketObject.SetActive(false);
                }
                //------------------------------Distancecovered
                pixeldistancecovered = initiallocationz - transform.position.z;
                score = (int)Mathf.Floor(((-1 * pixeldistancecovered) / 5));
                //------------------------------Distancecovered
                
                //------------manage the coins appearing-----------    
                if(Application.loadedLevelName=="one" || Application.loadedLevelName=="two")
                    showHideCoins();
                //------------manage the coins appearing----------- 
            }
        }
        else if (gamestate == GAME_STATE_COLLIDED)
        {
            // COLLIDED lasts a single step. The runner is knocked up and back, set 2 units back,
            // the view switches to FallCamera placed 6 units behind, and the state moves on to
            // FALLING.
            GetComponent<Rigidbody>().velocity = new Vector3(0,2,-3);
            Vector3 collidedPos = transform.position;
            collidedPos.z = transform.position.z - 2;
            transform.position = collidedPos;
            GetComponent<Animation>().CrossFade("laugh");
            GameObject.Find("FollowCamera").GetComponent<Camera>().enabled = false;
            GameObject.Find("FallCamera").GetComponent<Camera>().enabled = true;
            Vector3 fallCameraPos = GameObject.Find("FallCamera").GetComponent<Camera>().transform.position;
            fallCameraPos.z = transform.position.z - 6;
            GameObject.Find("FallCamera").GetComponent<Camera>().transform.position = fallCameraPos;
            gamestate = GAME_STATE_FALLING;
        }
        else if (gamestate == GAME_STATE_FALLING)
        {
            // Spins the runner by 4, 2 and 1 degrees per step, with the fall camera following the
            // tagged object. Landing on any contact surface ends the run, stops movement, logs the
            // screen and requests an ad.
            transform.Rotate(4, 2, 1);
            GameObject.Find("FallCamera").GetComponent<Camera>().transform.LookAt(GameObject.FindGameObjectWithTag("justin").transform);
            if (isGrounded == 1 || isContainered == 1 || isTrucked == 1)
            {
                gamestate = GAME_STATE_OVER;
                track("Game Over");
                GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
                showAd();
            }
        }
        else if (gamestate == GAME_STATE_OVER)
        {
            // Keeps the camera aimed and saves on every step while the game over screen is up.
            GameObject.Find("FallCamera").GetComponent<Camera>().transform.LookAt(GameObject.FindGameObjectWithTag("justin").transform);
            saveGameState();
        }
    }


    /// <summary>
    /// Sets the velocity to straight up at 9, replacing the current velocity. It only does so when
    /// a contact flag is exactly 1, so mid-air calls do nothing.
    /// </summary>
    public virtual void  jump()
    {
        if (isGrounded == 1 || isContainered == 1 || isTrucked == 1)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(0, 9, 0);
        }
    }
    /// <summary>
    /// Launches one rocket along the runner's forward direction. It does nothing while one is in
    /// flight, and with none left it opens a text message, which also leaves the playing state
    /// until that message is closed.
    /// </summary>
    public virtual void fire()
    {
        if (rocketInTheAir)
            return;
        if (Globals.rockets == 0)
            showMessage(MESSAGE_TYPE_TEXT, "Not enough rockets. ");
        else
        {
            // The launcher's missile is cloned 0.85 units further along z and given a 50-mass
            // Rigidbody with no gravity and frozen rotation, so it flies straight at 20 units per
            // second. Its smoke child is switched on, the count goes down, and the sound plays at
            // the launcher.
            int missileSpeed = 20;
            
            // Found by name, which only works while the missile is active. The fire button is only
            // drawn when the launcher is ready, and updateState keeps the missile active at those
            // times.
            GameObject launcherMissile = GameObject.Find("Missile");
            
            Vector3 missilePosition = launcherMissile.transform.position;
            missilePosition.z = missilePosition.z + 0.85f;
            
            GameObject newMissile = (GameObject)Instantiate(launcherMissile, missilePosition, launcherMissile.transform.rotation);
            newMissile.AddComponent(typeof(Rigidbody));
            newMissile.GetComponent<Rigidbody>().mass = 50;
            newMissile.GetComponent<Rigidbody>().useGravity = false;
            newMissile.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            newMissile.GetComponent<Rigidbody>().velocity = transform.forward * missileSpeed;
            
            newMissile.transform.Find("MissileSmoke").gameObject.SetActive(true);
            rocketInTheAir = true;
            Globals.rockets--;


            AudioSource.PlayClipAtPoint(explosion1, launcherMissile.transform.position); 
				
        }
    }
 

    /// <summary>
    /// Immediate-mode GUI that Unity may call several times per frame. Every rectangle is
    /// recomputed from the current screen size on each call, and GUI.Button returns true on the
    /// call that handles the click. Each state has its own branch, and several of them change
    /// gamestate.
    /// </summary>
    public virtual void  OnGUI()
    {
        float label1width, label1height;
        int fontSize = 0;
        float shopScreenWidthPerc = 0;
        float shopScreenHeightPerc = 0;
        // The font size is 4.5% of the shorter side. For example, 1080x1920 gives (int)(1080 * 4.5
        // / 100) = 48.
        if (Screen.width < Screen.height)
            fontSize = (int)(Screen.width * 4.5f / 100);
        else
            fontSize = (int)(Screen.height * 4.5f / 100);
        
        // The longer screen side, used to size square icons so they stay the same size in either
        // orientation.
        int buttonWidth = Mathf.Max(Screen.width, Screen.height);
        
        if(gamestate == GAME_STATE_MAINMENU)
        {
            // Until the first tap, the main menu draws nothing but the scene behind it.
            if(showingMenuOnMainMenu == 1)
            {
                // These are integer divisions on the screen size. At 1080 wide, label1width = 540
                // and label1height = min(max(108, 20), 100) = 100.
                label1width = Screen.width * 50 / 100;
                label1width = Mathf.Max(label1width,170);
                label1height = Mathf.Min( Mathf.Max(Screen.width*10/100,20), 100);

                Rect coinIconRect = new Rect(Screen.width - 10 - label1width, 10, label1height, label1height);
                Rect coinLabelRect = new Rect(coinIconRect.x+coinIconRect.width, coinIconRect.y, label1width-coinIconRect.width, label1height);
                Rect scoreBoard = new Rect(coinIconRect.x, coinIconRect.y + coinIconRect.height + 15, label1width, label1height);

                //logic for play button
                float width1 = Screen.width;
                float height1 = Screen.height;
                float ratio = height1 / width1;
                float newwindowwidth = 0;
                if (ratio < 1.3f)
                {
                    newwindowwidth = ((Screen.height * 100 / 130));
                }
                else
                    newwindowwidth = Screen.width;
                
                Rect playbutton = new Rect(
                    (Screen.width/2) - ((newwindowwidth * 80 / 100)/2), 
                    (Screen.height/2) - (((newwindowwidth * 80 / 100) * 0.3125f)/2),
                    (newwindowwidth * 80 / 100),
                    ((newwindowwidth * 80 / 100) * 0.3125f));

                    

                // The settings button is a square 20% of the longer side, 10 pixels in from the
                // bottom right corner.
                Rect bottomRight = new Rect(Screen.width - 10 - buttonWidth * (20.0f/100.0f), Screen.height - 10 - buttonWidth * (20.0f/100.0f), buttonWidth * (20.0f/100.0f), buttonWidth *(20.0f/100.0f));
                Rect buttonGame = new Rect(10, Screen.height - (Screen.height/3), label1height, label1height);

                Rect rocketIconRect = new Rect(10 + buttonGame.width+5, buttonGame.y, Mathf.Max(Screen.width * 40 /100, 130), label1height);
                Rect rocketButtonRect = new Rect(rocketIconRect.x + rocketIconRect.width/2,rocketIconRect.y+label1height+5, (rocketIconRect.height*3.225f),rocketIconRect.height);
                Rect mainHomeButtonRect = new Rect(10,10,label1height * 2,label1height * 2);
                Rect mainHelpButtonRect = new Rect(10,mainHomeButtonRect.y+mainHomeButtonRect.height+10,label1height * 2,label1height * 2);
                Rect freeRocketButtonRect = new Rect(10,Screen.height-10-(label1width/2 * (31.0f) / 100.0f),label1width/2, (label1width/2 * (31.0f) / 100.0f));
                
                // The home button goes to scene 0, which Start treats as the level picker when it
                // is named "zero".
                if (GUI.Button(mainHomeButtonRect, "", homeIconStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    track("Back Home");
                    gotoLevel(0);
                }
                if (GUI.Button(mainHelpButtonRect, "", helpButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    oldgamestate = gamestate;
                    gamestate = GAME_STATE_HELP;
                    helpIndex = 1;
                    track("Help");
                    
                }
                // Drawn as a button only for its style. The result is ignored, as with the other
                // icon buttons below.
                GUI.Button(buttonGame, "", rocketIconStyle);
                GUI.Box(rocketIconRect, "<size="+fontSize+"> Rockets: "+Globals.rockets+" </size>");
                if (GUI.Button(rocketButtonRect, "", buyButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    oldgamestate = gamestate;
                    gamestate = GAME_STATE_ROCKET_SHOP;
                    track("Shop");
                }
                // Only shows a message. The free rockets themselves come from checkDailyBonus and
                // the bonus box.
                if (GUI.Button(freeRocketButtonRect, "", freeRocketButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    showMessage(MESSAGE_TYPE_TEXT, "Come back tomorrow & get 5 free rockets");
                }
                GUI.Box(scoreBoard, "<size="+fontSize+">Top Score: "+topScore+" meters.</size>");
                GUI.Button(coinIconRect,"", coinButtonStyle);
                GUI.Box(coinLabelRect, "<size="+fontSize+">Total Coins:"+totalcoins+".</size>"
                        );
                // The label shows the scene's build index as the level number.
                if (GUI.Button(
                    playbutton, // x, y, width, height
                    "\n   Level "+Application.loadedLevel, 
                    playButtonStyle
                    )
                )
                {   
                    // Starting a run switches from the revolving camera to the follow camera,
                    // starts music at the saved volume, and freezes rotation so collisions cannot
                    // tip the runner over until a crash releases it.
                    gamestate = GAME_STATE_PLAYING;
                    print("**"+isGrounded);
                    GetComponent<Animation>().CrossFade("RunInPlace");
                    GameObject.Find("FollowCamera").GetComponent<Camera>().enabled = true;
                    GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Play();
                    GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().volume = musicVolume;
                    GameObject.Find("RevolvingCamera").GetComponent<Camera>().enabled = false;
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    track("Play");
                }
                
                if (GUI.Button(
                    bottomRight,
                     "", settingsButtonStyle
                )
                )
                {
                    // Music starts on entering settings so the volume slider can be heard. The
                    // settings back button stops it again.
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Play();
                    oldgamestate = gamestate;
                    gamestate = GAME_STATE_SETTINGS;
                    track("Settings");
                }
                // Shown only on Android and iPhone. share itself only builds an intent on Android;
                // elsewhere it just plays the button sound.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    if (GUI.Button(
                        new Rect(Screen.width - 10 - buttonWidth * (10.0f / 100.0f), scoreBoard.y + scoreBoard.height + 10, buttonWidth * (10.0f / 100.0f), buttonWidth * (10.0f / 100.0f)),
                         "", shareButtonStyle
                        )
                    ) {
                        share();
                    }
                }
            }
        } //eof game state = main menu
        else  if (gamestate == GAME_STATE_MENU_LEVELS)
        {
            
                // The level picker has a top-right coin and score block, a bottom-left rockets row
                // with its buy button, a help icon in the remaining bottom-right space, and a
                // level grid filling the middle.
                label1width = Screen.width * 50 / 100;
                label1width = Mathf.Max(label1width,170);
                label1height = Mathf.Min( Mathf.Max(Screen.width*10/100,20), 100);
                
                Rect coinIconRect = new Rect(Screen.width - 10 - label1width, 5, label1height, label1height);
                Rect coinLabelRect = new Rect(coinIconRect.x+coinIconRect.width, coinIconRect.y, label1width-coinIconRect.width, label1height);
                Rect scoreBoard = new Rect(Screen.width-label1width-10, coinIconRect.y+coinIconRect.height+5, label1width, label1height);

                Rect rocketsIconRect = new Rect(10, Screen.height - 20 - label1height*2, label1height, label1height);
                Rect rocketsLabelRect = new Rect(10+rocketsIconRect.width + 5, rocketsIconRect.y, Mathf.Max(Screen.width * 40 /100, 130), label1height);
                Rect rocketsBuyButtonRect = new Rect(10+rocketsIconRect.width+rocketsLabelRect.width/2,rocketsLabelRect.y + rocketsLabelRect.height + 10, rocketsLabelRect.height*3.225f,rocketsLabelRect.height);
                
                
                // The help icon is a square 80% as wide as the gap between the buy button's right
                // edge and the screen edge.
                float buttonwidth = (Screen.width - (rocketsBuyButtonRect.x + rocketsBuyButtonRect.width)) * 80 / 100;
                Rect helpIconRect = new Rect(Screen.width - buttonwidth - 10, Screen.height - buttonwidth - 10, buttonwidth, buttonwidth);
                
                // The grid board fills the height between the score board and the rockets row,
                // leaving 10-pixel margins.
                float menuBoardHeight = rocketsIconRect.y - (scoreBoard.y + scoreBoard.height + 10) - 10;
                float menuBoardWidth = Screen.width - 20;
                int rowsInLevel = 1;
                int colsInLevels = 4;

                // Each box is 20% of the board width, because (int)(100 / 5) = 20. With a
                // 1060-wide board that is 212. If the single row does not fit the board height,
                // boxes shrink to 50% of the height, which is (int)(100 / 2), and stay square.
                float HoriBoxW = (menuBoardWidth * (int)(100 / (colsInLevels + 1))) / 100;
                float VertiBoxH;
                if ((HoriBoxW * rowsInLevel) < menuBoardHeight)
                    VertiBoxH = HoriBoxW;
                else
                {
                    VertiBoxH = (menuBoardHeight * (int)(100 / (rowsInLevel + 1))) / 100;
                    HoriBoxW = VertiBoxH;
                }//end of else

                
                Rect menuBoardRect = new Rect(10, scoreBoard.y + scoreBoard.height + 10, menuBoardWidth, menuBoardHeight);

                int ii = 0, jj = 0;
                // The space left over is split into equal gaps around the boxes. With 212-wide
                // boxes on a 1060 board, each horizontal gap is (1060 - 848) / 5 = 42.4.
                float gapVertical = (menuBoardRect.height - VertiBoxH * rowsInLevel)/(rowsInLevel+1);
                float gapHotizontal = (menuBoardRect.width - HoriBoxW * colsInLevels)/(colsInLevels+1);
                GUI.Box(menuBoardRect,"");
                for (ii = 0; ii < rowsInLevel; ii++)
                {//start of for rows
                    for (jj = 0; jj < colsInLevels; jj++)
                    {//start of for cols

                        // The grid slot row*4+col maps to Globals.lockedLevels, and its level
                        // number is that index plus one. Locked slots open the unlock box, and
                        // open ones load the scene with that build index.
                        if (Convert.ToBoolean(Globals.lockedLevels[ii * colsInLevels + jj]))
                        {
                            if (
                                GUI.Button(
                                    new Rect(
                                        jj * HoriBoxW + menuBoardRect.x + gapHotizontal * (jj + 1),
                                        ii * VertiBoxH + menuBoardRect.y + gapVertical * (ii + 1), HoriBoxW, VertiBoxH),
                                    "<size=" + fontSize * 2 + ">" + (ii * colsInLevels + jj + 1) + "</size>",
                                    allLevelsDisabledButtonStyle
                                )
                            )
                            {
                                print("Level " + (ii * colsInLevels + jj + 1) + " started");
                                GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                                showMessage(MESSAGE_TYPE_UNLOCK_LEVEL,"",(ii * colsInLevels + jj + 1));
                            }
                        }
                        else
                        {
                            if (
                                GUI.Button(
                                    new Rect(
                                        jj * HoriBoxW + menuBoardRect.x + gapHotizontal * (jj + 1),
                                        ii * VertiBoxH + menuBoardRect.y + gapVertical * (ii + 1), HoriBoxW, VertiBoxH),
                                    "<size=" + fontSize * 2 + ">" + (ii * colsInLevels + jj + 1) + "</size>",
                                    allLevelsButtonStyle
                                )
                            )
                            {
                                GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                                gotoLevel(ii * colsInLevels + jj + 1);
                            }
                        }//end of else


                    }//eof each column
                }//el of each row

                GUI.Button(rocketsIconRect,"", rocketIconStyle);
                GUI.Box(rocketsLabelRect, "<size="+fontSize+"> Rockets: "+Globals.rockets+" </size>");
                if (GUI.Button(rocketsBuyButtonRect, "", buyButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    // Enters the shop without storing oldgamestate, so the shop's close button
                    // returns to whatever oldgamestate held already.
                    gamestate = GAME_STATE_ROCKET_SHOP;
                    track("Shop");
                }
                if (GUI.Button(helpIconRect, "", helpButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    oldgamestate = gamestate;
                    gamestate = GAME_STATE_HELP;
                    helpIndex = 1;
                    track("Help");
                }

                GUI.Box(scoreBoard, "<size="+fontSize+">Top Score: "+topScore+" meters.</size>");
                GUI.Button(coinIconRect,"", coinButtonStyle);
                GUI.Box(coinLabelRect, "<size="+fontSize+">Total Coins:"+totalcoins+".</size>"
                        );

                // The share button sits in the top left here, because the picker's coin block
                // takes the top right.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    if (GUI.Button(
                        new Rect(10, 10, buttonWidth * (10.0f / 100.0f), buttonWidth * (10.0f / 100.0f)),
                         "", shareButtonStyle
                        )
                    )
                    {
                        share();
                    }
                }

        } //eof game state = menu levels
        else if (gamestate == GAME_STATE_OVER)
        {
			// The distance board is centred horizontally, with the coin row and the play again and
			// remove ads buttons stacked under it.
			Rect bottomBoardRect = new Rect(
                (Screen.width/2) - (Mathf.Max(Screen.width * 50 /100, 170)/2),
                (Screen.height/2) - (Screen.width * 40 /100 * 50 / 100) - Mathf.Max((Screen.width*10/100),40) -20,
                 Mathf.Max(Screen.width * 50 /100, 170),
                 Mathf.Max((Screen.width*10/100),40));

            Rect coinsIconRect = new Rect(bottomBoardRect.x, bottomBoardRect.y + bottomBoardRect.height + 10, bottomBoardRect.height, bottomBoardRect.height);
            Rect coinsLabelRect = new Rect(coinsIconRect.x + coinsIconRect.width, coinsIconRect.y, bottomBoardRect.width - coinsIconRect.width, bottomBoardRect.height);

            Rect playAgainButtonRect = new Rect((Screen.width/2) - (Screen.width * 40 / 100), coinsIconRect.y + coinsIconRect.height + 10, (Screen.width*80/100), (Screen.width*80/100 * 31.25f / 100));
            Rect removeAdsButtonRect = new Rect((Screen.width / 2) - (Screen.width * 30 / 100), playAgainButtonRect.y + playAgainButtonRect.height + 20, Screen.width * 60 / 100, Screen.width * 60 / 100 * 31.25f / 100 );

			GUI.Box(
                bottomBoardRect, 
                "<size="+fontSize+">Distance " 
                + (score) + " meters.</size>"
			);
            if (GUI.Button(coinsIconRect, "", coinButtonStyle))
            {
            }
			GUI.Box(
                coinsLabelRect, 
                "<size="
                +fontSize+">Coins " 
                +coins +".</size>"
			);
            
            if (
                GUI.Button(
                    playAgainButtonRect, 
                    "", 
                    playAgainButtonStyle
                )
            ) {
				// Saves first so the run's coins and score are written before scene 0 is loaded.
				GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
				saveGameState();
				restartGame();
				coins = 0;
			}
            
            // && short-circuits, so the remove-ads button is only drawn, and only clickable, on
            // iPhone or WP8 while isAdware is 18.
            if (
                (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) 
                && isAdware == 18 
                && GUI.Button(
                    removeAdsButtonRect, 
                    "", 
                    removeAdsButtonSylte
                )
            ) {
				GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
				buyItem("com.bradatra.games.containerrun.removeads");
			}
            
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                if (GUI.Button(
                    new Rect(
                        Screen.width - 10 - buttonWidth * (10.0f / 100.0f), 
                        10, 
                        buttonWidth * (10.0f / 100.0f), 
                        buttonWidth * (10.0f / 100.0f)
                    ), 
                    "", 
                    shareButtonStyle
                )
            )
            {
                share();
            }

		}
        else if(gamestate == GAME_STATE_PLAYING)
        {
            // The playing HUD shows distance at the top left, coins at the top right, rockets
            // under the distance, and pause, rocket and fire buttons on the sides.
            Rect distanceRect = new Rect(10, 10, Mathf.Max(Screen.width * 50 /100, 100), Mathf.Min( Mathf.Max(Screen.width*8/100,20), 100));
            Rect coinsIconRect = new Rect(Screen.width - distanceRect.width * 0.7f, 10, distanceRect.height, distanceRect.height);
            Rect coinsLabelRect = new Rect(coinsIconRect.x+coinsIconRect.width, 10, distanceRect.width * 0.7f - coinsIconRect.width - 10, distanceRect.height);
            Rect rocketIconRect = new Rect(10, distanceRect.y + distanceRect.height + 10, coinsIconRect.height, coinsIconRect.height);
            Rect rocketLabelRect = new Rect(10 + rocketIconRect.width, rocketIconRect.y, distanceRect.width - rocketIconRect.width, distanceRect.height);

            // Uses the same formula as score, so it matches what the game over screen will show.
            GUI.Box(
                distanceRect, 
                "<size="+fontSize+">Distance " 
                + (Mathf.Floor((( -1 * pixeldistancecovered) / 5  )))+" meters.</size>"
            );
            
            GUI.Button(coinsIconRect,"",coinButtonStyle);
            GUI.Box(coinsLabelRect, "<size="+fontSize+"> "+coins+" </size>");

            GUI.Button(rocketIconRect, "", rocketIconStyle);
            GUI.Box(rocketLabelRect, "<size="+fontSize+"> "+Globals.rockets+" </size>");

            // Pause and resume share one rectangle. While paused, the rocket and fire buttons are
            // not drawn.
            if (gamePaused)
            {
                if (
                    GUI.Button(
                        new Rect(
                            Screen.width - Screen.width * (15.0f / 100.0f),
                            coinsLabelRect.y+10+coinsLabelRect.height,
                            Screen.width * (10.0f / 100.0f),
                            Screen.width * (10.0f / 100.0f)
                            ), 
                            "", 
                            resumeButtonStyle
                    )
                )
                    resumeGame();
            }else{
                if (GUI.Button(
                    new Rect(Screen.width - Screen.width * (15.0f / 100.0f), 
                        coinsLabelRect.y + 10 + coinsLabelRect.height,
                        Screen.width * (10.0f / 100.0f),
                        Screen.width * (10.0f / 100.0f)), 
                        "",
                        pauseButtonStyle)) pauseGame();
            
                // Toggles the launcher. That switches the runner to walking with a lower top speed
                // and makes the fire button appear.
                if (
                GUI.Button(
                    new Rect(
                        Screen.width - Screen.width * (20.0f / 100.0f) - 10,
                        Screen.height/3,
                        Screen.width * (20.0f / 100.0f),
                        Screen.width * (20.0f / 100.0f)
                    ), 
                        "",
                        rocketButtonStyle
                    )
                )
                    rocketReady();
                if (rocketLauncherReady == 1)
                {
                    if (
                        GUI.Button(
                            new Rect(
                                10,
                                Screen.height/2,
                                Screen.width * (20.0f / 100.0f),
                                Screen.width * (20.0f / 100.0f)
                            ),
                            "",
                            fireButtonStyle
                        )
                    )
                        fire();
                }
                
            }
        }
        else if(gamestate == GAME_STATE_AREYOUSURE)
        {
            // The quit prompt: Yes quits the application, and No restores oldgamestate and resumes
            // if that was a run in progress.
            GUI.Box(new Rect((Screen.width/2) - (Screen.width * 40 /100), (Screen.height/2) - (Screen.width * 40 /100 * 50 / 100), (Screen.width*80/100), (Screen.width*80/100 * 50/100)), "<size=" + fontSize + ">Are you sure you want to quit?</size>");
            if (GUI.Button(new Rect((Screen.width/2) - (Screen.width * 30 /100), (Screen.height/2) - (Screen.width * 40 /100 * 30 / 100), (Screen.width*60/100), (Screen.width*60/100 * 20/100)), "<size="+fontSize+">Yes</size>"))
            {
                Application.Quit();
            }
            if (GUI.Button(new Rect((Screen.width/2) - (Screen.width * 30 /100), (Screen.height/2) + (Screen.width * 3 /100), (Screen.width*60/100), (Screen.width*60/100 * 20/100)), "<size="+fontSize+">No</size>"))
            {
                gamestate = oldgamestate;
                if (gamestate == GAME_STATE_PLAYING)
                    resumeGame();
            }
        }
        else if(gamestate == GAME_STATE_LEVELCOMPLETE)
        {
            // Buttons only appear once the coasting runner has stopped, which is also when
            // updateState unlocks the next level.
            if (speed <= 0)
            {
                // Scene "four" has no next level. It shows a notice using loadedLevel+1 and a
                // button back to scene 0.
                if (Application.loadedLevelName == "four")
                {
                    GUI.Box(
                            new Rect(
                                    Screen.width / 2 - Mathf.Max(Screen.width * 50 / 100, 170) / 2,
                                    Screen.height / 2 - (Screen.width * 40 / 100 * 50 / 100) - Mathf.Max((Screen.width * 10 / 100), 40) - 20,
                                    Mathf.Max(Screen.width * 50 / 100, 170),
                                    Mathf.Max((Screen.width * 10 / 100), 40)
                                    ),
                            "<size="+fontSize+">Level "+(Application.loadedLevel+1)+" coming soon.</size>");
                    if (
                        GUI.Button(
                            new Rect(
                                    Screen.width / 2 - (Screen.width * 40 / 100),
                                    Screen.height/2 - (Screen.width * 40/100 * 50/100),
                                    (Screen.width * 80 / 100),
                                    (Screen.width * 80 / 100 * 50 / 100)),
                                    "",
                                    playAgainButtonStyle
                                    )
                                )
                        gotoLevel(0);
                }else{

                    // Loads the next build index, so scene order in the build must match level
                    // order.
                    if (
                        GUI.Button(
                            new Rect(
                                    Screen.width/2 - (Screen.width * 40 / 100),
                                    Screen.height/2 - (Screen.width * 40 /100 * 50/100),
                                    (Screen.width * 80 /100),
                                    (Screen.width * 80/100 * 50/100)),
                                    "",
                                    nextLevelButtonStyle
                        )
                    )
                        gotoLevel(Application.loadedLevel + 1);
                }

                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                if (
                    GUI.Button(
                        new Rect(Screen.width - 10 - buttonWidth * (10.0f / 100.0f), 10, buttonWidth * (10.0f / 100.0f), buttonWidth * (10.0f / 100.0f)), "", shareButtonStyle
                    )
                )
                {
                    share();
                }
                
            }
        }
        else if(gamestate == GAME_STATE_SETTINGS)
        {
			// The settings layout stacks a tilt label and slider, a music label and slider, and a
			// back button, all centred.
			Rect tiltLabelBox = new Rect(
                Screen.width/2 - Mathf.Max(Screen.width * 50 /100, 170)/2,
                Screen.height/2 - (Screen.width * 40 /100 * 50/100) - Mathf.Max((Screen.width*10/100),40) -20,
                Mathf.Max(Screen.width * 50 /100, 170),
                Mathf.Max((Screen.width * 10/100), 40)
            );
            
			Rect tiltSliderRect = new Rect(
  				tiltLabelBox.x,
				tiltLabelBox.y + tiltLabelBox.height + 20,
				tiltLabelBox.width,
				tiltLabelBox.height);
			
            Rect musicLabelBox = new Rect(
                tiltLabelBox.x, 
                tiltSliderRect.y + tiltSliderRect.height + 30, 
                tiltLabelBox.width,
                tiltLabelBox.height
            );
			
			
			Rect musicSliderRect = new Rect(
                tiltLabelBox.x,
                musicLabelBox.y + musicLabelBox.height + 20,
                tiltLabelBox.width,
                tiltLabelBox.height
            );
            Rect backButtonRect = new Rect(
                Screen.width/2 - (buttonWidth * 30 / 100)/2,
                musicSliderRect.y+musicSliderRect.height + 10,
                buttonWidth * 30 / 100,
                buttonWidth * 30 / 100 * 0.31f
            );
            
			GUI.Box(
				tiltLabelBox,
				"<size="+fontSize+">Tilt Sensitivity</size>"
			);
			
			// The slider shows the factor times 50, within 10 to 110, and the result is divided by
			// 50 again, so the factor stays between 0.2 and 2.2. The default of 1.0 sits at 50.
			accelerationFactor = GUI.HorizontalSlider(
                tiltSliderRect, 
                accelerationFactor*50, 
                10.0f, 
                110.0f
        	) / 50;
			
			
			GUI.Box( 
                musicLabelBox,
				"<size="+fontSize+">Music Volume</size>"
			);

            musicVolume = GUI.HorizontalSlider(
                musicSliderRect, 
                musicVolume, 
                0, 
                1.0f
            );
				
            // Saves and flushes PlayerPrefs on every OnGUI call while settings are open, so slider
            // changes persist without a separate save button.
            saveGameState();

            if (
                GUI.Button(
                    backButtonRect, 
                    "", 
                    backButtonStyle
                )
            ) {
                gamestate = oldgamestate;
                GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Stop();
            }
            // Applied on every call, so volume changes are heard while dragging.
            GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().volume = musicVolume;
        }
        else if(gamestate == GAME_STATE_HELP)
        {
            // The help page is a square 90% of the shorter side. The close cross straddles its top
            // right corner, and the next button straddles its bottom edge.
            float helpwidth;
            if (Screen.width < Screen.height) 
                helpwidth = Screen.width * 90 / 100; 
            else 
                helpwidth = Screen.height * 90 / 100;
            Rect tutBox = new Rect(Screen.width / 2 - helpwidth / 2, Screen.height / 2 - helpwidth / 2, helpwidth, helpwidth);
            float crossbtnw = helpwidth * 10 / 100;
            Rect btnCross = new Rect(tutBox.x + tutBox.width - crossbtnw / 2, tutBox.y - (crossbtnw / 2), crossbtnw, crossbtnw);
            float nextbtnw = tutBox.width * (30.0f / 100.0f);
            Rect btnNext = new Rect((Screen.width / 2 - nextbtnw / 2), (tutBox.y + tutBox.height - (nextbtnw * 31 / 100 / 2)), nextbtnw, nextbtnw * 31 / 100);
            if (helpIndex == 1)
                GUI.DrawTexture(tutBox, helpTexture1);
            else if (helpIndex == 2)
                GUI.DrawTexture(tutBox, helpTexture2);
            else if (helpIndex == 3)
                GUI.DrawTexture(tutBox, helpTexture3);
            else if (helpIndex == 4)
                GUI.DrawTexture(tutBox, helpTexture4);
            else if (helpIndex == 5)
                GUI.DrawTexture(tutBox, helpTexture5);
            else if (helpIndex == 6)
                GUI.DrawTexture(tutBox, helpTexture6);

            if (GUI.Button(btnCross,"",crossButtonStyle))
            {
                gamestate = oldgamestate;
                GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
            }



            // Page 6 shows a done button instead of next. Both raise helpIndex, and reaching 7
            // returns to oldgamestate. Opening help again resets the page to 1.
            if(helpIndex == 6)
            {//done button
                if (GUI.Button(btnNext, "", doneButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    helpIndex++;
                    if (helpIndex == 7)
                        gamestate = oldgamestate;

                }
            }
            else
            {
                if (GUI.Button(btnNext, "", nextButtonStyle))
                {
                    GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                    helpIndex++;
                    if (helpIndex == 7)
                        gamestate = oldgamestate;

                }
            }

            
            
        }
        else
        {//show message screen
            // After every earlier state check, only the message and shop states remain to be drawn
            // here.
            if (gamestate == GAME_STATE_SHOWING_MESSAGE)
            {
                // The whole board is a button, so tapping anywhere on it closes the box and
                // returns to the state saved by showMessage.
                if(messagetype == MESSAGE_TYPE_TEXT)
                {
                    float msgboxWidth = Mathf.Min(Screen.width ,Screen.height);
                    Rect msgboxBackBoardRect = new Rect(Screen.width/2-msgboxWidth*45/100, Screen.height/2-msgboxWidth*45/100, msgboxWidth*90/100, msgboxWidth*90/100);
                    Rect msgboxMsgRect = new Rect(msgboxBackBoardRect.x + msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.y + msgboxBackBoardRect.height*10/100, msgboxBackBoardRect.width*80/100, msgboxBackBoardRect.width*80/100);
                    Rect msgboxMsgLabelRect = new Rect(msgboxMsgRect.x, msgboxMsgRect.y, msgboxMsgRect.width, msgboxMsgRect.height);
                    float msgboxoksbtnwidth = msgboxBackBoardRect.width / 2;
                    Rect btnOkRect = new Rect(
                                                msgboxBackBoardRect.x + msgboxBackBoardRect.width/2 - msgboxoksbtnwidth/2,
                                                msgboxBackBoardRect.y + msgboxBackBoardRect.height - (msgboxoksbtnwidth/3)*2,
                                                msgboxoksbtnwidth,
                                                msgboxoksbtnwidth*31/100
                                                );
                    if(GUI.Button(msgboxBackBoardRect,"",messageBGStyle))
                    {
                        GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                        gamestate = premessageboxgamestate;
                    }
                    GUI.Label(msgboxMsgLabelRect, "<size=" + fontSize + ">" + msgboxMessage + "</size>"
                            , msgboxTextStyle
                            );
                    if(GUI.Button(//okay button
                        btnOkRect, 
                        "",
                        okButtonStyle
                            
                        ))
                    {}
                }//eof if type - msg
                else if(messagetype == MESSAGE_TYPE_DAILY_BONUS)
                {
                    // The bonus box is one large button. Tapping it adds 5 rockets, stamps today's
                    // date as the last bonus day, and saves, so checkDailyBonus will not offer it
                    // again today.
                    float msgboxWidth = Mathf.Min(Screen.width ,Screen.height);
                    Rect msgboxBackBoardRect = new Rect(Screen.width/2-msgboxWidth*45/100, Screen.height/2-msgboxWidth*45/100, msgboxWidth*90/100, msgboxWidth*90/100);
                    if(GUI.Button(msgboxBackBoardRect,"",bonusWelcomBGStyle))
                    {
                        gamestate = premessageboxgamestate;
                        Globals.rockets += 5;
                        Globals.bonusRocketDay = System.DateTime.Now.Day;
                        Globals.bonusRocketMonth = System.DateTime.Now.Month;
                        Globals.bonusRocketYear = System.DateTime.Now.Year;
                        GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                        saveGameState();
                    }
                    
                }else if(messagetype == MESSAGE_TYPE_NOT_ENOUGH_COINS){
                    // Four coin bundles for real money. Each buy button restores the previous
                    // state before sending the purchase, so the confirmation from
                    // purchaseSuccessful opens over that state and not over this box.
                    float msgboxWidth = Mathf.Min(Screen.width ,Screen.height);
                    Rect msgboxBackBoardRect = new Rect(Screen.width/2-msgboxWidth*45/100, Screen.height/2-msgboxWidth*45/100, msgboxWidth*90/100, msgboxWidth*90/100);
                    Rect msgboxMsgRect = new Rect(msgboxBackBoardRect.x + msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.y + msgboxBackBoardRect.height*5/100, msgboxBackBoardRect.width*80/100, msgboxBackBoardRect.width*10/100);
                    Rect msgboxTextRect = new Rect(msgboxMsgRect.x, msgboxMsgRect.y+msgboxMsgRect.height, msgboxMsgRect.width, msgboxMsgRect.height);
                    Rect buyCoinLine1aRect = new Rect(msgboxTextRect.x + msgboxBackBoardRect.width *4/100, msgboxTextRect.y + msgboxTextRect.height, msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.width*10/100);
                    Rect buyCoinLine1bRect = new Rect(buyCoinLine1aRect.x + buyCoinLine1aRect.width, buyCoinLine1aRect.y, msgboxBackBoardRect.width*30/100, msgboxMsgRect.height);
                    Rect buyCoinLine1cRect = new Rect(buyCoinLine1bRect.x + buyCoinLine1bRect.width, buyCoinLine1bRect.y, buyCoinLine1aRect.height * (3.22f), buyCoinLine1aRect.height);
                    Rect buyCoinLine2aRect = new Rect(msgboxTextRect.x + msgboxBackBoardRect.width *4/100, buyCoinLine1cRect.y + buyCoinLine1cRect.height + 10, msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.width*10/100);
                    Rect buyCoinLine2bRect = new Rect(buyCoinLine2aRect.x + buyCoinLine2aRect.width, buyCoinLine2aRect.y, msgboxBackBoardRect.width*30/100, msgboxMsgRect.height);
                    Rect buyCoinLine2cRect = new Rect(buyCoinLine2bRect.x + buyCoinLine2bRect.width, buyCoinLine2bRect.y, buyCoinLine2aRect.height*(3.22f), buyCoinLine2aRect.height);
                    Rect buyCoinLine3aRect = new Rect(msgboxTextRect.x + msgboxBackBoardRect.width *4/100, buyCoinLine2cRect.y + buyCoinLine2cRect.height + 10, msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.width*10/100);
                    Rect buyCoinLine3bRect = new Rect(buyCoinLine3aRect.x + buyCoinLine3aRect.width, buyCoinLine3aRect.y, msgboxBackBoardRect.width*30/100, msgboxMsgRect.height);
                    Rect buyCoinLine3cRect = new Rect(buyCoinLine3bRect.x + buyCoinLine3bRect.width, buyCoinLine3bRect.y, buyCoinLine3aRect.height*(3.22f), buyCoinLine3aRect.height);
                    Rect buyCoinLine4aRect = new Rect(msgboxTextRect.x + msgboxBackBoardRect.width *4/100, buyCoinLine3cRect.y + buyCoinLine3cRect.height + 10, msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.width*10/100);
                    Rect buyCoinLine4bRect = new Rect(buyCoinLine4aRect.x + buyCoinLine4aRect.width, buyCoinLine4aRect.y, msgboxBackBoardRect.width*30/100, msgboxMsgRect.height);
                    Rect buyCoinLine4cRect = new Rect(buyCoinLine4bRect.x + buyCoinLine4bRect.width, buyCoinLine4bRect.y, buyCoinLine4aRect.height*(3.22f), buyCoinLine4aRect.height);

                    float msgboxoksbtnwidth = msgboxBackBoardRect.width /2;
                    Rect btnOkRect = new Rect(
                                                msgboxBackBoardRect.x + msgboxBackBoardRect.width/2 - msgboxoksbtnwidth/2,
                                                msgboxBackBoardRect.y + msgboxBackBoardRect.height - msgboxoksbtnwidth*31/100,
                                                msgboxoksbtnwidth,
                                                msgboxoksbtnwidth*31/100
                                                );
                    GUI.DrawTexture(msgboxBackBoardRect, blankTexture);
                    GUI.Label(msgboxMsgRect, "<size=" + fontSize + ">" + msgboxMessage + "</size>",msgboxTextStyle
                            );
                    GUI.Label(msgboxTextRect, "<size=" + fontSize + ">Want to buy?</size>",msgboxTextStyle
                            );
                    
                    GUI.DrawTexture(buyCoinLine1aRect, coinTexture1);
                    GUI.Label(buyCoinLine1bRect, "<size="+fontSize+">: x 2500 for </size>", msgboxTextStyleLeft);
                    
                    
                    if(GUI.Button(
                                    buyCoinLine1cRect, 
                                    "",
                                    buyDollar099
                        )
                    )
                    {
                        gamestate = premessageboxgamestate;
                        buyItem("com.bradatra.games.containerrun.coinbundle1"); 
                    }

                    GUI.DrawTexture(buyCoinLine2aRect, coinTexture1);
                    GUI.Label(buyCoinLine2bRect, "<size="+fontSize+">: x 6000 for </size>", msgboxTextStyleLeft);
                    if(GUI.Button(
                                    buyCoinLine2cRect, 
                                    "",
                                    buyDollar199
                        )
                    )
                    {
                        gamestate = premessageboxgamestate;
                        buyItem("com.bradatra.games.containerrun.coinbundle2"); 
                    }

                    GUI.DrawTexture(buyCoinLine3aRect, coinTexture1);
                    GUI.Label(buyCoinLine3bRect, "<size="+fontSize+">: x 10,000 for </size>", msgboxTextStyleLeft);
                    if(GUI.Button(
                                    buyCoinLine3cRect,
                                    "",
                                    buyDollar299
                        )
                    )
                    {
                        gamestate = premessageboxgamestate;
                        buyItem("com.bradatra.games.containerrun.coinbundle3"); 
                    }
                    GUI.DrawTexture(buyCoinLine4aRect, coinTexture1);
                    GUI.Label(buyCoinLine4bRect, "<size="+fontSize+">: x 20,000 for </size>", msgboxTextStyleLeft);
                    if(GUI.Button(
                                    buyCoinLine4cRect,
                                    "",
                                    buyDollar499
                        )
                    )
                    {
                        gamestate = premessageboxgamestate;
                        buyItem("com.bradatra.games.containerrun.coinbundle4"); 
                    }
                    
                    if(GUI.Button(
                                    btnOkRect,
                                    "",
                                    backButtonStyle
                    ))  { GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play(); gamestate = premessageboxgamestate;}
                }
                else if(messagetype == MESSAGE_TYPE_UNLOCK_LEVEL)
                {
                    // Offers a purchase to unlock the level stored in messageleveltobeupgraded.
                    float msgboxWidth = Mathf.Min(Screen.width ,Screen.height);
                    Rect msgboxBackBoardRect = new Rect(Screen.width/2-msgboxWidth*45/100, Screen.height/2-msgboxWidth*45/100, msgboxWidth*90/100, msgboxWidth*90/100);
                    Rect msgboxMsgRect = new Rect(msgboxBackBoardRect.x + msgboxBackBoardRect.width*10/100, msgboxBackBoardRect.y + msgboxBackBoardRect.height*20/100, msgboxBackBoardRect.width*80/100, msgboxBackBoardRect.width*10/100);
                    Rect msgboxTextRect = new Rect(msgboxMsgRect.x, msgboxMsgRect.y+msgboxMsgRect.height, msgboxMsgRect.width, msgboxBackBoardRect.width*10/100);
                    Rect buyLevelLine1aRect = new Rect(msgboxTextRect.x + msgboxBackBoardRect.width * 4/100, msgboxTextRect.y + msgboxTextRect.height * 2, (msgboxBackBoardRect.width*45/100), msgboxTextRect.height);
                    
                    Rect buyLevelLine1cRect = new Rect(buyLevelLine1aRect.x+buyLevelLine1aRect.width, buyLevelLine1aRect.y, (msgboxBackBoardRect.width*30/100), buyLevelLine1aRect.height);

                    GUI.DrawTexture(msgboxBackBoardRect, blankTexture);
                    GUI.Label(msgboxMsgRect, "<size=" + fontSize + ">LEVEL "+messageleveltobeupgraded+" LOCKED</size>",msgboxTextStyle
                            );
                    GUI.Label(msgboxTextRect, "<size=" + fontSize + ">Want to unlock level "+messageleveltobeupgraded+"?</size>",msgboxTextStyle
                            );

                    GUI.Label(buyLevelLine1aRect, "<size=" + fontSize + ">Unlock Level "+messageleveltobeupgraded+" for:</size>",msgboxTextStyle
                        );
                    



                    if(GUI.Button(
                                    buyLevelLine1cRect,
                                    "",
                                    buyDollar199
                                )
                        )
                        {
                            gamestate = premessageboxgamestate;
                            // Only levels 2 to 4 send a purchase, with the id ending in the level
                            // number. Other numbers just close the box.
                            if(messageleveltobeupgraded > 1 && messageleveltobeupgraded < 5)
                                buyItem("com.bradatra.games.containerrun.unlocklevel"+messageleveltobeupgraded+""); 
                        }
                        
                    float okbtnwidth = msgboxBackBoardRect.width /2;
                    Rect btnOkRect = new Rect(
                                                msgboxBackBoardRect.x + msgboxBackBoardRect.width/2 - okbtnwidth/2,
                                                msgboxBackBoardRect.y + msgboxBackBoardRect.height - okbtnwidth*31/100,
                                                okbtnwidth,
                                                okbtnwidth*31/100
                                                );
                    
                    
                    if(GUI.Button(
                                    btnOkRect,
                                    "",
                                    backButtonStyle
                    ))  { GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play(); gamestate = premessageboxgamestate;}

                }
            }else if(gamestate == GAME_STATE_ROCKET_SHOP)
            {
                // The shop panel is a square 90% of the shorter side. It holds five rows, each
                // with a missile icon, a count label, a coin-price button, and for the last three
                // rows a real-money button. Current coins and rockets are shown along the top of
                // the screen.
                float shopScreenMinSize = Mathf.Min(Screen.width, Screen.height);
                Rect shopScreenBackBoardRect = new Rect(Screen.width / 2 - shopScreenMinSize * 45 / 100, Screen.height / 2 - shopScreenMinSize * 45 / 100, shopScreenMinSize * 90 / 100, shopScreenMinSize * 90 / 100);
                shopScreenWidthPerc = shopScreenBackBoardRect.width;
                shopScreenHeightPerc = shopScreenBackBoardRect.height;
                Rect shopScreenTextRect = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc * 10 / 100, shopScreenBackBoardRect.y + shopScreenHeightPerc * 7 / 100, shopScreenWidthPerc * 80 / 100, shopScreenWidthPerc * 5 / 100);
                Rect shopScreenCoin1IconRect = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc * 10 / 100, shopScreenTextRect.y + shopScreenTextRect.height + shopScreenHeightPerc * 0.5f / 100, shopScreenWidthPerc * 15 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin1LabelRect = new Rect(shopScreenCoin1IconRect.x + shopScreenCoin1IconRect.width, shopScreenCoin1IconRect.y, shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin1BuyButton = new Rect(shopScreenCoin1LabelRect.x + shopScreenCoin1LabelRect.width, shopScreenCoin1LabelRect.y + shopScreenCoin1LabelRect.height/2 - ((shopScreenWidthPerc * 8 / 100)/2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin5IconRect = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc * 10 / 100, shopScreenCoin1IconRect.y + shopScreenCoin1IconRect.height, shopScreenWidthPerc * 15 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin5LabelRect = new Rect(shopScreenCoin5IconRect.x + shopScreenCoin5IconRect.width, shopScreenCoin5IconRect.y, shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin5BuyButton = new Rect(shopScreenCoin5LabelRect.x + shopScreenCoin5LabelRect.width, shopScreenCoin5LabelRect.y + shopScreenCoin5LabelRect.height / 2 - ((shopScreenWidthPerc * 8 / 100) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin10IconRect = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc * 10 / 100, shopScreenCoin5IconRect.y + shopScreenCoin5IconRect.height, shopScreenWidthPerc * 15 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin10LabelRect = new Rect(shopScreenCoin10IconRect.x + shopScreenCoin10IconRect.width, shopScreenCoin10IconRect.y, shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin10BuyButton = new Rect(shopScreenCoin10LabelRect.x + shopScreenCoin10LabelRect.width, shopScreenCoin10LabelRect.y + shopScreenCoin10LabelRect.height / 2 - ((shopScreenWidthPerc * 8 / 100) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin10Button = new Rect(shopScreenCoin10BuyButton.x + shopScreenCoin10BuyButton.width + shopScreenWidthPerc * 10 / 100, shopScreenCoin10BuyButton.y + shopScreenCoin10BuyButton.height / 2 - ((shopScreenWidthPerc * 20 / 100 * 0.31f) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin25IconRect = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc * 10 / 100, shopScreenCoin10IconRect.y + shopScreenCoin10IconRect.height, shopScreenWidthPerc * 15 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin25LabelRect = new Rect(shopScreenCoin25IconRect.x + shopScreenCoin25IconRect.width, shopScreenCoin25IconRect.y, shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin25BuyButton = new Rect(shopScreenCoin25LabelRect.x + shopScreenCoin25LabelRect.width, shopScreenCoin25LabelRect.y + shopScreenCoin25LabelRect.height / 2 - ((shopScreenWidthPerc * 8 / 100) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin25Button = new Rect(shopScreenCoin25BuyButton.x + shopScreenCoin25BuyButton.width + shopScreenWidthPerc * 10 / 100, shopScreenCoin25BuyButton.y + shopScreenCoin25BuyButton.height / 2 - ((shopScreenWidthPerc * 20 / 100 * 0.31f) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin40IconRect = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc * 10 / 100, shopScreenCoin25IconRect.y + shopScreenCoin25IconRect.height, shopScreenWidthPerc * 15 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin40LabelRect = new Rect(shopScreenCoin40IconRect.x + shopScreenCoin40IconRect.width, shopScreenCoin40IconRect.y, shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 15 / 100);
                Rect shopScreenCoin40BuyButton = new Rect(shopScreenCoin40LabelRect.x + shopScreenCoin40LabelRect.width, shopScreenCoin40LabelRect.y + shopScreenCoin40LabelRect.height / 2 - ((shopScreenWidthPerc * 8 / 100) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCoin40Button = new Rect(shopScreenCoin40BuyButton.x + shopScreenCoin40BuyButton.width + shopScreenWidthPerc * 10 / 100, shopScreenCoin40BuyButton.y + shopScreenCoin40BuyButton.height / 2 - ((shopScreenWidthPerc * 20 / 100 * 0.31f) / 2), shopScreenWidthPerc * 20 / 100, shopScreenWidthPerc * 20 / 100 * 0.31f);
                Rect shopScreenCloseButton = new Rect(shopScreenBackBoardRect.x + shopScreenWidthPerc / 2 - shopScreenWidthPerc * 30 / 100 / 2, shopScreenCoin40Button.y + shopScreenCoin40Button.height + shopScreenHeightPerc * 10f / 100, shopScreenWidthPerc * 30 / 100, shopScreenWidthPerc * 30 / 100 * 0.31f);

                //prefix buttons

                Rect preCoinsIconRect = new Rect(10, 10, shopScreenWidthPerc * 10 / 100, shopScreenWidthPerc * 10/100);
                Rect preCoinsLabelRect = new Rect(preCoinsIconRect.x + preCoinsIconRect.width, preCoinsIconRect.y, shopScreenWidthPerc * 30 / 100, shopScreenWidthPerc * 10 / 100);
                Rect preCoinsBuyRocketsIconRect = new Rect(Screen.width / 3 * 2, preCoinsIconRect.y, shopScreenWidthPerc * 15/100, shopScreenWidthPerc * 15/100);
                Rect preCoinsBuyRocketsLabelRect = new Rect(preCoinsBuyRocketsIconRect.x + preCoinsBuyRocketsIconRect.width, preCoinsIconRect.y, shopScreenWidthPerc * 30 / 100, shopScreenWidthPerc * 10/ 100);

                
				GUI.DrawTexture(preCoinsIconRect, coinTexture1);
                GUI.Label(preCoinsLabelRect, "<size=" + fontSize + ">: " + totalcoins + "</size>", msgboxTextStyleLeft);
                GUI.DrawTexture(preCoinsBuyRocketsIconRect, missileTexture1);
                GUI.Label(preCoinsBuyRocketsLabelRect, "<size=" + fontSize + ">: " + Globals.rockets + "</size>", msgboxTextStyleLeft);
                GUI.DrawTexture(shopScreenBackBoardRect, blankTexture);
                GUI.Label(shopScreenTextRect, "<size=" + fontSize + ">Welcome to Rocket Store</size>",msgboxTextStyle);
                //shop row 1
                GUI.DrawTexture(shopScreenCoin1IconRect, missileTexture1);
				GUI.Label(shopScreenCoin1LabelRect, "<size="+fontSize+">x1 for </size>",msgboxTextStyle);
                // Coin prices use a strict comparison: 300 coins is not enough for one rocket,
                // while 301 buys it and leaves 1. A successful buy saves and then shows a message
                // over the shop. A failed one shows the buy-coins box on BlackBerry, iPhone, WP8
                // or the Windows editor, and a plain text message on other platforms.
                if (GUI.Button(shopScreenCoin1BuyButton, "",coinBuyButton300)) { if( totalcoins > 300){totalcoins -= 300; Globals.rockets += 1; saveGameState(); showMessage(MESSAGE_TYPE_TEXT,"Purchase Successful");GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play(); }else{GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play( ); if(Application.platform==RuntimePlatform.BlackBerryPlayer || Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.WP8Player || Application.platform==RuntimePlatform.WindowsEditor){ showMessage(MESSAGE_TYPE_NOT_ENOUGH_COINS,"Not Enough Coins");}else{showMessage(MESSAGE_TYPE_TEXT,"Not enough coins");}}}
                
                //shop row 2
                GUI.DrawTexture(shopScreenCoin5IconRect, missileTexture1);
                GUI.Label(shopScreenCoin5LabelRect, "<size=" + fontSize + ">x5 for </size>", msgboxTextStyle);
				if (GUI.Button(shopScreenCoin5BuyButton, "", coinBuyButton1300)) { if( totalcoins > 1300){totalcoins -= 1300; Globals.rockets += 5; saveGameState(); showMessage(MESSAGE_TYPE_TEXT,"Purchase Successful");GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play(); }else{GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play( );if(Application.platform==RuntimePlatform.BlackBerryPlayer || Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.WP8Player || Application.platform==RuntimePlatform.WindowsEditor){ showMessage(MESSAGE_TYPE_NOT_ENOUGH_COINS,"Not Enough Coins");}else{showMessage(MESSAGE_TYPE_TEXT,"Not enough coins");}}}
                //shop row 3
                GUI.DrawTexture(shopScreenCoin10IconRect, missileTexture1);
                GUI.Label(shopScreenCoin10LabelRect, "<size=" + fontSize + ">x10 for </size>", msgboxTextStyle);
				if (GUI.Button(shopScreenCoin10BuyButton, "", coinBuyButton2200)) { if( totalcoins > 2200){totalcoins -= 2200; Globals.rockets += 10; saveGameState();  showMessage(MESSAGE_TYPE_TEXT,"Purchase Successful");GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play(); }else{GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play( );if(Application.platform==RuntimePlatform.BlackBerryPlayer || Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.WP8Player || Application.platform==RuntimePlatform.WindowsEditor){ showMessage(MESSAGE_TYPE_NOT_ENOUGH_COINS,"Not Enough Coins");}else{showMessage(MESSAGE_TYPE_TEXT,"Not enough coins");}}}
                // Real-money rows are only sent to the Purchaser here. Rockets are added in
                // purchaseSuccessful.
                if (GUI.Button(shopScreenCoin10Button, "", buyDollar099)) { buyItem("com.bradatra.games.containerrun.rocketbundle1"); }
                //shop row 4
                GUI.DrawTexture(shopScreenCoin25IconRect, missileTexture1);
                GUI.Label(shopScreenCoin25LabelRect, "<size=" + fontSize + ">x25 for </size>", msgboxTextStyle);
                if (GUI.Button(shopScreenCoin25BuyButton, "", coinBuyButton4500)) { if( totalcoins > 4500){totalcoins -= 4500; Globals.rockets += 25; saveGameState(); showMessage(MESSAGE_TYPE_TEXT,"Purchase Successful");GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play(); }else{GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play( );if(Application.platform==RuntimePlatform.BlackBerryPlayer || Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.WP8Player || Application.platform==RuntimePlatform.WindowsEditor){ showMessage(MESSAGE_TYPE_NOT_ENOUGH_COINS,"Not Enough Coins");}else{showMessage(MESSAGE_TYPE_TEXT,"Not enough coins");}}}
                if (GUI.Button(shopScreenCoin25Button, "", buyDollar199)) { buyItem("com.bradatra.games.containerrun.rocketbundle2"); }
                //shop row 5
                GUI.DrawTexture(shopScreenCoin40IconRect, missileTexture1);
                GUI.Label(shopScreenCoin40LabelRect, "<size=" + fontSize + ">x40 for </size>", msgboxTextStyle);
				if (GUI.Button(shopScreenCoin40BuyButton, "", coinBuyButton6000)) { if( totalcoins > 6000){totalcoins -= 6000; Globals.rockets += 40; saveGameState();  showMessage(MESSAGE_TYPE_TEXT,"Purchase Successful");GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play(); }else{GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play( );if(Application.platform==RuntimePlatform.BlackBerryPlayer || Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.WP8Player || Application.platform==RuntimePlatform.WindowsEditor){ showMessage(MESSAGE_TYPE_NOT_ENOUGH_COINS,"Not Enough Coins");}else{showMessage(MESSAGE_TYPE_TEXT,"Not enough coins");}}}
                if (GUI.Button(shopScreenCoin40Button, "", buyDollar299)) { buyItem("com.bradatra.games.containerrun.rocketbundle3");}

				
				
                // Returns to oldgamestate, which the main menu stores before opening the shop.
                if(GUI.Button(
                                shopScreenCloseButton,
                                "",
                                backButtonStyle
                ))  { 
                    gamestate = oldgamestate;GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
                }


            }
            
        }
		// Drawn last so it sits on top of whatever the current state drew.
		if(gamePaused)
			GUI.Box(
                new Rect(
                    Screen.width/2 - Mathf.Max(Screen.width * 50 / 100, 170)/2,
                    Mathf.Max((Screen.height/2), (Mathf.Max((Screen.width*10/100),40)+15)),
                    Mathf.Max(Screen.width * 50 / 100, 170),
                    Mathf.Max((Screen.width * 10 / 100),40)
                ), 
                "<size="+fontSize+">Game Paused</size>"
            );
	}
    
    
    
    
    
    /// <summary>
    /// On Android, builds an ACTION_SEND intent with a plain-text subject and message and starts it
    /// from Unity's current activity, which lets the system offer its share targets. On other
    /// platforms only the button sound plays.
    /// </summary>
    public virtual void share()
    {
        GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
        if (Application.platform == RuntimePlatform.Android)
        {
            // create the Intent object
            AndroidJavaClass intentClass =
                new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject =
                new AndroidJavaObject("android.content.Intent");

            // call setAction
            intentObject.Call<AndroidJavaObject>("setAction",
                intentClass.GetStatic<string>("ACTION_SEND"));

            // set the message
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra",
                intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Container Run");
            intentObject.Call<AndroidJavaObject>("putExtra",
                intentClass.GetStatic<string>("EXTRA_TEXT"), "Download Container Run - an amazing running game on your mobile. http://link.example/download");

            //call startActivity
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
            track("Share");
        }
    }

    /// <summary>
    /// Puts the runner back at a fixed start position and rotation with gravity off, returns to the
    /// main menu, and re-enables the revolving camera at its fixed spot. No method in this class
    /// calls it.
    /// </summary>
    public virtual void  resetGame()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
        
        //Reset rotation
        Quaternion resetRotation = transform.rotation;
        resetRotation.x = 0;
        transform.rotation = resetRotation;
        resetRotation = transform.rotation;
        resetRotation.y = 0;
        transform.rotation = resetRotation;
        resetRotation = transform.rotation;
        resetRotation.z = 0;
        transform.rotation = resetRotation;

        //Reset position
        Vector3 resetPosition = transform.position;
        resetPosition.x = -8.279502f;
        resetPosition.y = 0;
        resetPosition.z = -3037.934f;
        transform.position = resetPosition;
        
        //Reset freeze
        GetComponent<Rigidbody>().useGravity = false;

        //Reset animations
        GetComponent<Animation>().CrossFade("rally");
        gamestate = GAME_STATE_MAINMENU;
        track("Main Menu");

        //Reset camera
        GameObject revolvingCamera = GameObject.Find("RevolvingCamera"); 
        Vector3 cameraPosition = revolvingCamera.GetComponent<Camera>().transform.position;
        cameraPosition.x = -8.374186f;
        cameraPosition.y = 0.4765716f;
        cameraPosition.z = -3032.545f;
        revolvingCamera.GetComponent<Camera>().transform.position = cameraPosition;
        revolvingCamera.GetComponent<Camera>().enabled = true;
        GameObject.Find("FallCamera").GetComponent<Camera>().enabled = false;

    }

    /// <summary>
    /// Called every physics step while touching something. Any of the three named ground objects
    /// sets isGrounded, and the container and truck tags set their own flags.
    /// </summary>
    public virtual void  OnCollisionStay(Collision col)
    {
        if (col.gameObject.name == "style3_3anes_base_colmesh" || col.gameObject.name == "Road" || col.gameObject.name == "Plane")
            isGrounded = 1;
		if (col.gameObject.tag == "containerblocker")
			isContainered = 1;
        if (col.gameObject.tag == "truck")
            isTrucked = 1;
    }
    /// <summary>
    /// Each flag is cleared only when leaving the matching object, so leaving a truck does not
    /// clear isGrounded.
    /// </summary>
    public virtual void  OnCollisionExit(Collision collisionInfo)
    {
        if (isGrounded == 1 && collisionInfo.gameObject.name == "style3_3anes_base_colmesh")
            isGrounded = 0;
        if (isGrounded == 1 && collisionInfo.gameObject.name == "Road")
            isGrounded = 0;
        if (isGrounded == 1 && collisionInfo.gameObject.name == "Plane")
            isGrounded = 0;
		if(isContainered == 1 && collisionInfo.gameObject.tag=="containerblocker")
			isContainered=0;
        if (isTrucked == 1 && collisionInfo.gameObject.tag == "truck")
            isTrucked = 0;
    }
    /// <summary>
    /// Reads the first contact, so the callback depends on Unity supplying at least one contact
    /// point.
    /// </summary>
    public virtual void OnCollisionEnter(Collision col)
    {
        //calculate angel at which other obj hits justin
        Vector3 hitVector = col.contacts[0].normal;
        //by calculating the angle fo the hit vector and justin's forwrad vector we can determine angle
        float angleOfJustinHit = Vector3.Angle(hitVector, Vector3.forward);
        
        // Vector3.Angle returns 0 to 180, so this only passes when the contact normal is within 5
        // degrees of the opposite of world forward, in effect a head-on hit. Side contacts while
        // running alongside a container do not end the run.
        if (gamestate == GAME_STATE_PLAYING && (col.transform.tag == "containerblocker" || col.transform.tag == "containerblockerwall"))
        {
            if(angleOfJustinHit < 185 && angleOfJustinHit > 175)
                justinHitToDie();
            
        }
        // Trucks use a wider window: within 10 degrees of head-on.
        if (gamestate == GAME_STATE_PLAYING && (col.transform.tag == "truck"))
        {
            if (angleOfJustinHit < 190 && angleOfJustinHit > 170)
                justinHitToDie();
        }

        // Hitting the overhead board object named here ends the run at any angle. The steps repeat
        // those of the crash method below.
        if (gamestate == GAME_STATE_PLAYING && col.gameObject.name == "overheadBoardIslamabad")
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gamestate = GAME_STATE_COLLIDED;
            transform.GetComponent<AudioSource>().Play();
            GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Pause();

            if (score > topScore)
            {
                topScore = score;
                saveGameState();
            }
        }
    }
    /// <summary>
    /// Ends a run. Freeing the rotation constraints lets the runner tumble, COLLIDED hands over to
    /// updateState's fall sequence, the crash sound plays, music pauses, and a new best score is
    /// saved at once.
    /// </summary>
    public virtual void justinHitToDie()
    {        
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gamestate = GAME_STATE_COLLIDED;
            transform.GetComponent<AudioSource>().Play();
            GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Pause();

            if (score > topScore)
            {
                topScore = score;
                saveGameState();
            }
    }
    
    /// <summary>
    /// Both purchase calls reach the Purchaser object by SendMessage, so they only work while an
    /// active object with that name exists in the scene.
    /// </summary>
    public virtual void restorePurchases()
    {
        GameObject.Find("Purchaser").SendMessage("RestorePurchases");
    }
    
    /// <summary>
    /// Sends the product id to the Purchaser object.
    /// </summary>
    public virtual void buyItem(object itemid)
    {
        GameObject.Find("Purchaser").SendMessage("BuyProductID", itemid);
    }

    /// <summary>
    /// Credits a product by its id string. The chain matches at most one product, and each match
    /// saves before showing its message. Coin bundles add to both the run count and the saved
    /// balance. Unlocks clear entries 1 to 3, which are levels 2 to 4.
    /// </summary>
    public virtual void  purchaseSuccessful(object itemid)
    {
		if(object.Equals(itemid, "com.bradatra.games.containerrun.rocketbundle1")){
			Globals.rockets += 10;
			saveGameState();
			showMessage(MESSAGE_TYPE_TEXT,"10 Rockets Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.rocketbundle2")){
			Globals.rockets += 25;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"25 Rockets Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.rocketbundle3")){
			Globals.rockets += 40;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"40 Rockets Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.coinbundle1")){
			coins += 2500;
            totalcoins += 2500;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"2500 Coins Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.coinbundle2")){
			coins += 6000;
			totalcoins += 6000;
            saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"6000 Coins Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.coinbundle3")){
			coins += 10000;
			totalcoins += 10000;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"10,000 Coins Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.coinbundle4")){
			coins += 20000;
			totalcoins += 20000;
            saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"20,000 Coins Added");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.unlocklevel2")){
			Globals.lockedLevels[1] = false;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"Level 2 Unlocked Successfully");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.unlocklevel3")){
			Globals.lockedLevels[2] = false;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"Level 3 Unlocked Successfully");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.unlocklevel4")){
			Globals.lockedLevels[3] = false;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"Level 4 Unlocked Successfully");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}else if(object.Equals(itemid, "com.bradatra.games.containerrun.removeads")){
			isAdware=19;
			saveGameState();
			
			showMessage(MESSAGE_TYPE_TEXT,"We will not show you ads now!");
			GameObject.Find("CashRegisterSoundEmpty").GetComponent<AudioSource>().Play();
		}
		// Checked apart from the product chain, so the id "FAILED" shows its own message.
		if(object.Equals(itemid, "FAILED"))
			showMessage(MESSAGE_TYPE_TEXT,"Purchase failed!");
    }
    
    /// <summary>
    /// Asks the AdObject object to show an ad. updateState calls this when a fall ends.
    /// </summary>
    public virtual void showAd(){
        print("Show add called");
        GameObject.Find("AdObject").SendMessage("ShowAd",true);
    }
    
    /// <summary>
    /// Only a run in progress is paused. Menus and other states are left as they are.
    /// </summary>
    public virtual void  OnApplicationPause()
    {if (gamestate == GAME_STATE_PLAYING)pauseGame();}


    /// <summary>
    /// Setting gamePaused makes Update set timeScale to 0 on the next frame, which stops scaled
    /// time, physics and the logic steps. Music pauses so resumeGame can continue it from the same
    /// point.
    /// </summary>
    public virtual void  pauseGame()
    {
        gamePaused = true;
        GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Pause();
        GameObject.Find("FxEmpty").GetComponent<AudioSource>().Play();
        track("Pause");
    }

    /// <summary>
    /// Clears the pause and restarts music at the saved volume. The time scale returns to 1 on the
    /// next Update.
    /// </summary>
    public virtual void  resumeGame()
    {
        gamePaused = false;
        GameObject.Find("FxEmpty").GetComponent<AudioSource>().Play();
        GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().Play();
        GameObject.Find("FollowCamera").GetComponent<Camera>().GetComponent<AudioSource>().volume = musicVolume;
        track("Resume");
    }
	
	/// <summary>
	/// Writes every persisted value and then calls PlayerPrefs.Save, so the data is kept even if
	/// the app is closed right after. The read side is loadGameState.
	/// </summary>
	public virtual void saveGameState()
    {
		PlayerPrefs.SetInt("topscore", topScore);
		PlayerPrefs.SetFloat("accelerationFactor", accelerationFactor);
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
        PlayerPrefs.SetInt("totalcoins", totalcoins);
        PlayerPrefs.SetInt("bonusRocketYear", Globals.bonusRocketYear);
        PlayerPrefs.SetInt("bonusRocketMonth", Globals.bonusRocketMonth);
        PlayerPrefs.SetInt("bonusRocketDay", Globals.bonusRocketDay);
        PlayerPrefs.SetInt("rockets", Globals.rockets);
        // Locked levels are stored as 11 and open ones as 10, so a missing key, read back as 0,
        // can be told apart from either.
        for(int ii=0;ii < Globals.lockedLevels.length; ii++)
        {	if(Convert.ToBoolean(Globals.lockedLevels[ii]))
                PlayerPrefs.SetInt("lockedLevels"+ii, 11);
            else
                PlayerPrefs.SetInt("lockedLevels"+ii, 10);
            
        }
        PlayerPrefs.SetInt("isAdware", isAdware);
        
        PlayerPrefs.Save();
        
    }

    /// <summary>
    /// Reads back what saveGameState wrote. Missing keys come back as 0, and the first-run defaults
    /// are chosen from that.
    /// </summary>
    public virtual void loadGameState()
    {
        topScore = PlayerPrefs.GetInt("topscore");
        accelerationFactor = PlayerPrefs.GetFloat("accelerationFactor");
        musicVolume = PlayerPrefs.GetFloat("musicVolume");
        totalcoins = PlayerPrefs.GetInt("totalcoins");
		
        // A factor of 0 can only mean it was never saved, since the slider's lowest value is 0.2.
        // Both settings get their defaults and are saved at once.
        if (accelerationFactor == 0)
        {
            accelerationFactor = 1.0f;
            musicVolume = 1.0f;
            saveGameState();
        }
        Globals.rockets = PlayerPrefs.GetInt("rockets");
        Globals.bonusRocketYear = PlayerPrefs.GetInt("bonusRocketYear");
        Globals.bonusRocketMonth = PlayerPrefs.GetInt("bonusRocketMonth");
        Globals.bonusRocketDay = PlayerPrefs.GetInt("bonusRocketDay");
        //vvvvvvvv lockedlevels loaded below
        for(int ii=0;ii < Globals.lockedLevels.length; ii++)
        {
            // 11 means locked and 10 means open. 0 means never saved, in which case only the first
            // entry is open. Any other value leaves the entry as Start set it.
            if (PlayerPrefs.GetInt("lockedLevels"+ii)==11)
                Globals.lockedLevels[ii]=true;
            else if (PlayerPrefs.GetInt("lockedLevels"+ii)==10)
                Globals.lockedLevels[ii]=false;
            else if (PlayerPrefs.GetInt("lockedLevels"+ii)==0)
            {//subsequent levels are locked at start, if value not saved
                if (ii == 0)
                    Globals.lockedLevels[ii]=false;
                else
                    Globals.lockedLevels[ii]=true;
            }    
        }//end of for each level
        // The first level is forced open whatever was stored.
        Globals.lockedLevels[0]=false; // always first level unlocked
        Debug.Log("******************Loaded: "+Globals.lockedLevels);
        isAdware = PlayerPrefs.GetInt("isAdware");
        if (isAdware == 0)
            isAdware = 18;
        
    }

    /// <summary>
    /// Logs a screen view and prints it. Scene "one" is logged under the bare screen name, and
    /// every other scene appends " Level " and the active scene name.
    /// </summary>
    public virtual void track(string screenName)
    {
        string whichlevel = SceneManager.GetActiveScene().name;
        print(screenName + " Level "+whichlevel);
        if (Application.loadedLevelName == "one")
			googleAnalytics.LogScreen(screenName);
		else
			googleAnalytics.LogScreen(screenName+" Level "+whichlevel);
    }

    /// <summary>
    /// Called every playing step in scenes "one" and "two". It looks up coin groups by name using
    /// the index and the next two, and switches on the children of any group within 60 units. Once
    /// the runner is more than 30 units past the current group, that group is hidden and the index
    /// moves on.
    /// </summary>
    public virtual void showHideCoins()
    {
        
        GameObject currentGroup = GameObject.Find("CointGroupEmpty"+currentVisibleCoinGroupIndex);
        GameObject nextGroup = GameObject.Find("CointGroupEmpty"+(currentVisibleCoinGroupIndex+1));
        GameObject nextNextGroup = GameObject.Find("CointGroupEmpty"+(currentVisibleCoinGroupIndex+2));
        
        float dist = Vector3.Distance(transform.position, currentGroup.transform.position);
        float dist2 = Vector3.Distance(transform.position, nextGroup.transform.position);
        float dist3 = Vector3.Distance(transform.position, nextNextGroup.transform.position);

        // Negative once the runner is ahead of the group along z. For example, the runner at z
        // 1000 and the group at z 965 gives -35, which is past the -30 threshold.
        float behind = currentGroup.transform.position.z - transform.position.z;
        
        if(dist < 60)
        {
            foreach (Transform child in currentGroup.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
        
        if (dist2 < 60) 
        {
            foreach (Transform child in nextGroup.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
        
        if (dist3 < 60)
        {
            foreach (Transform child in nextNextGroup.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
        
        if(behind < -30)
        {
            currentGroup.SetActive(false);
            
            // The index stops at 100, so the lookups never go beyond groups 100 to 102.
            if(currentVisibleCoinGroupIndex < 100)
                currentVisibleCoinGroupIndex = currentVisibleCoinGroupIndex + 1;
        }
        
    }
    /// <summary>
    /// One coin picked up: it counts for the current run and for the saved balance. No method in
    /// this class calls it.
    /// </summary>
    public virtual void incrementScore()
    {
        coins++;
        totalcoins++;
    }
    /// <summary>
    /// Toggles between 0 and 1. Any other value is left unchanged.
    /// </summary>
    public virtual void rocketReady()
    {

        
        GameObject.Find("ButtonSoundEmpty").GetComponent<AudioSource>().Play();
        if (rocketLauncherReady == 0)
            rocketLauncherReady = 1;
        else if (rocketLauncherReady == 1)
            rocketLauncherReady = 0;
        
    }
    /// <summary>
    /// Decides from the saved last-bonus date whether to offer the daily rockets. All zeros means a
    /// first launch: 5 rockets are given straight away, today is stamped, and the data is saved. A
    /// later day in the same month, or a later month or year, opens the bonus box, and claiming it
    /// stamps the new date.
    /// </summary>
    public virtual void checkDailyBonus()
    {
        if(Globals.bonusRocketDay == 0 && Globals.bonusRocketMonth == 0 && Globals.bonusRocketYear == 0)
        {//when the day's month and year are set to zero->first time
            Debug.Log("*********FIRST TIME");
            Globals.rockets = 5;
            Globals.bonusRocketYear = System.DateTime.Now.Year;
            Globals.bonusRocketMonth = System.DateTime.Now.Month;
            Globals.bonusRocketDay = System.DateTime.Now.Day;
            Debug.Log("********>>>"+Globals.lockedLevels);
            saveGameState();
        } else if (Globals.bonusRocketYear == System.DateTime.Now.Year)
        {//year unchanged
            if (Globals.bonusRocketMonth == System.DateTime.Now.Month)
            {//month unchanged
                // Within the same month and year, any later day of the month gives a difference of
                // at least 1.
                if (System.DateTime.Now.Day - Globals.bonusRocketDay >= 1)
                {//use subtraction to calculate difference between days. The method is reliable, because number of days in month are fixed, unlike number of hrs/minutes are fixed in a days
                    Debug.Log("Show debug message dude");
                    showMessage(MESSAGE_TYPE_DAILY_BONUS,"");
                    
                    
                }
            }
            else if (Globals.bonusRocketMonth < System.DateTime.Now.Month)
                showMessage(MESSAGE_TYPE_DAILY_BONUS,"");
        } else if (Globals.bonusRocketYear < System.DateTime.Now.Year)
            showMessage(MESSAGE_TYPE_DAILY_BONUS,"");
    }
    /// <summary>
    /// Opens a message over the current state and stores that state so the box's buttons can return
    /// to it. Only the daily bonus, text and not-enough-coins types set messagetype here, and the
    /// daily bonus ignores the text. If called while a message is already open, the stored state
    /// becomes the message state itself.
    /// </summary>
    public virtual void showMessage(int type, string txt)
    {
        Debug.Log("Show message called");
        premessageboxgamestate = gamestate;
        gamestate = GAME_STATE_SHOWING_MESSAGE;
        if(type == MESSAGE_TYPE_DAILY_BONUS)
            messagetype = type;
        else if(type == MESSAGE_TYPE_TEXT)
        {
            msgboxMessage = txt;
            messagetype= type;
        }else if(type == MESSAGE_TYPE_NOT_ENOUGH_COINS)
        {
            msgboxMessage = txt;
            messagetype = type;
        }
    }
    /// <summary>
    /// Takes the 1-based level number that the unlock box shows and uses to build its product id.
    /// </summary>
    public virtual void showMessage(int type, string txt, int level)
    {
        //overloaded showmessage
        Debug.Log(">>>>>> Overloaded showMessage Called");
        premessageboxgamestate = gamestate;
        gamestate = GAME_STATE_SHOWING_MESSAGE;
        // Only the unlock-level type is handled by this overload.
        if (type == MESSAGE_TYPE_UNLOCK_LEVEL)
        {
            msgboxMessage = txt;
            messagetype = type;
            messageleveltobeupgraded = level;
        }

    }
    /// <summary>
    /// Loads by build index. 0 is the first scene, and the level picker passes level numbers that
    /// match their scenes' build indices.
    /// </summary>
    public virtual void gotoLevel(int thelevel)
    {
        Application.LoadLevel(thelevel);
    }

}
