/*
 * Drives the runner. It moves the character pivot forward each frame, turns single-finger swipes
 * into jump, slide and wall-jump requests, and runs the timers for the nitro, time stopper, ghost
 * runner and bonus magnet pickups. Update reads the touch, acts on pending request flags, points
 * gravity at the current wall, checks the level timer, advances the pickup timers and finally
 * calls Run. OnTriggerEnter starts pickups, fires deaths and saves the level result to PlayerPrefs
 * on finish. Setting deathTrigger to 1 is shared state: it blocks further deaths, ends the actions
 * gated by canAnimate and makes Run use deathSpeed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GP_CharacterController : MonoBehaviour {
    public bool godMode;
    public GameObject character;
    private Transform characterTransform;
    public GameObject characterPivot;
    private Transform characterPivotTransform;
    public Transform rootJoint;
    private Transform rootJointTransform;

    public GameObject blobShadowProjector;

    public UIPanel nitroPanel;
    public UIPanel timeStopperPanel;
    public UIPanel ghostRunnerPanel;
    public UIPanel bonusMagnetPanel;
    public UIPanel scoreTextPanel;

    public GameObject nitroFX;
    public GameObject nitroLightStreakFX;
    private Vector3 nitroLightStreakPos;
    /// <summary>
    /// Durations in seconds of scaled game time. Each pickup ends when its matching rate counter
    /// reaches this value.
    /// </summary>
    public float nitroTime;
	public float timeStopperTime;
    public float ghostRunnerTime;
    public float bonusMagnetTime;

    private GameObject clonedNitroFX;
    private GameObject clonedNitroLightStreakFX;

    public AudioSource jumpSFX;
    public AudioSource slideSFX;
    public AudioSource staticDeathSFX;
    public AudioSource timeDeathSFX;
    public AudioSource wallJumpSFX;

    private bool deathPlayedSFX;
	private bool timedeathPlayedSFX;

    public float runSpeed;
    public float boostSpeed;
    public float deathSpeed;
    /// <summary>
    /// Subtracted from deathSpeed once per frame after the timer runs out; it is not scaled by
    /// frame time.
    /// </summary>
    public float deathSpeedNegRate = 0.5f;
    /// <summary>
    /// Recomputed at the top of every Update as runSpeed plus boostSpeed, and used by Run to move
    /// the pivot.
    /// </summary>
    public float currentSpeed;
    /// <summary>
    /// Cleared on death. While false, jumps, slides and wall jumps are skipped.
    /// </summary>
    private bool canAnimate = true;
    /// <summary>
    /// 0 while alive and 1 after any death. It stops a second death from firing and makes Run
    /// switch to deathSpeed.
    /// </summary>
    public int deathTrigger;

    /// <summary>
    /// Counts Death triggers passed by sliding or with ghost runner active. The total is saved when
    /// the level is finished.
    /// </summary>
    public int yellowBoxTriggerCountReal;
    public int bonusObjectCount;
    public int redLineCount;

    public float scoreFreeze = 1;

    /// <summary>
    /// -1, 0 or 1 for the left wall, the floor and the right wall. Each wall jump moves it one
    /// step, and gravity follows it every frame.
    /// </summary>
    public int currentWall;

    public GameObject timeCounter;
    private float timeCounterValue;
    private TimeCounter timeCountVal;
    private float rate; private float step; private float rotateTime; private float rotateAmount;

    public GameObject perLevelState;
    private int currentLevelIndex;

    public string scoreMenuLevel;

    /// <summary>
    /// Public flag. It is cleared by a time stopper pickup, death or a Distance trigger, and set
    /// again when a time stopper ends.
    /// </summary>
    public bool timeOnOffTrigger = true;

    public AudioSource counterSFX;

    private string curentLevelYellowBoxCount;
    private string currentLevelBonusCount;
    private string currentLevelRestTimeValue;

    /// <summary>
    /// Read from PlayerPrefs. Each control works only when its value is 1, so a missing key, which
    /// reads as 0, disables it.
    /// </summary>
    private int gravityOn;
    private int jumpOn;
    private int slideOn;

    public float nitroRate;
    /// <summary>
    /// Either 0 or 1, multiplied into Time.deltaTime for the matching rate, so 0 pauses that timer
    /// and 1 runs it. The other RateMult fields work the same way.
    /// </summary>
    private float nitroRateMult;

    public float timeStopperRate;
    private float timeStopperRateMult;

    public float ghostRunnerRate;
    private float ghostRunnerRateMult;
    public bool ghostRunnerActive;

    public float bonusMagnetRate;
    private float bonusMagnetRateMult;
    public bool bonusMagnetActive;

    public GameObject cacheInGameAd;
    public GameObject adMobBanner;

    /// <summary>
    /// Pending swipe requests. Touch handling sets them, the action blocks later in Update consume
    /// them, and the touch-end phase clears all of them.
    /// </summary>
    private bool toYPositive;
    private bool toYNegative;
    private bool toRight1;
    private bool toLeft1;
    private bool toRight2;
    private bool toLeft2;

    /// <summary>
    /// Count the jumps and slides made during the current touch. Comparing them with the snapshots
    /// taken at touch begin allows one of each per touch.
    /// </summary>
    private int isUp;
    private int isDown;

    private int isUpState;
    private int isDownState;

    private Vector2 startPosition;

    /// <summary>
    /// Direction locks. A vertical swipe clears canUpDown, which blocks the horizontal branch, and
    /// a horizontal swipe clears canLeftRight, which blocks the vertical branch. Both are reset
    /// when the touch ends.
    /// </summary>
    private bool canLeftRight;
    private bool canUpDown;

    private Vector2 currentPosition;

    /// <summary>
    /// Set to 20 in Start: the minimum travel in screen pixels along the dominant axis before a
    /// swipe counts.
    /// </summary>
    private float swipeThreshold;

    private Vector2 posStart; private float maxTime; private int startWall; private Vector2 arrayedDeltaPosition;

	public virtual void Awake () {
        // Resets the pivot's z to 0 and keeps x and y, so the run starts from the track origin.
        Vector3 pivotPosition = characterPivot.transform.position;
        pivotPosition.z = 0;
        characterPivot.transform.position = pivotPosition;

        // Cached once here. Update reads levelTimerOutValue from it every frame.
        timeCountVal = timeCounter.GetComponent(typeof(TimeCounter)) as TimeCounter;

        Instantiate(cacheInGameAd);
        Instantiate(adMobBanner);

    }
    public virtual void Start () {
        characterPivotTransform = characterPivot.transform;
        rootJointTransform = rootJoint.transform;
        characterTransform = character.transform;

        // Restores normal speed, since deaths leave Time.timeScale at 0.7 and that global value
        // carries across scene loads.
        Time.timeScale = 1;

        deathTrigger = 0;

        deathPlayedSFX = false;

        PerLevelState stateScript = perLevelState.GetComponent(typeof(PerLevelState)) as PerLevelState;
        currentLevelIndex = stateScript.currentLevel;

        // With Once, run stops after each cycle so Update can restart it, and a finished jump or
        // slide falls back to running. The death clips clamp forever, so isPlaying stays true and
        // run never restarts after a death.
        character.animation.wrapMode = WrapMode.Once;

        character.animation["run"].wrapMode = WrapMode.Once;
        character.animation["jump"].wrapMode = WrapMode.Once;
        character.animation["slide"].wrapMode = WrapMode.Once;
        character.animation["death"].wrapMode = WrapMode.ClampForever;
		character.animation["timedeath"].wrapMode = WrapMode.ClampForever;

        gravityOn = PlayerPrefs.GetInt("GravityOn");
        jumpOn = PlayerPrefs.GetInt("JumpOn");
        slideOn = PlayerPrefs.GetInt("SlideOn");

        swipeThreshold = 20f;

        canLeftRight = true;
        canUpDown = true;

        // The shadow is parented to the pivot at its local origin, so it follows the character and
        // rolls with it on wall jumps.
        GameObject blobShadowProjectorDummy = Instantiate(blobShadowProjector) as GameObject;
        blobShadowProjectorDummy.transform.parent = characterPivotTransform;
        blobShadowProjectorDummy.transform.localPosition = new Vector3(0,0,0);
    }

	public virtual void Update () {
        // Restarts run whenever nothing is playing, which also resets timeScale to 1. After a
        // death the ClampForever clip keeps playing, so the 0.7 slow-down stays.
        if (!character.animation.isPlaying)
        {
            character.animation.Play("run");
			Time.timeScale = 1;
        }

        // Computed before Run, so a runSpeed changed inside Run this frame takes effect on the
        // next frame.
        currentSpeed = (runSpeed + boostSpeed);

        // Only single-finger input counts. With two or more fingers this block is skipped and
        // pending flags keep their values.
        if (Input.touchCount == 1)
        {
            Touch[] touches = Input.touches;
            foreach (Touch touch in touches)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Snapshots the start point, the wall and the jump and slide counters, which
                    // later moves compare against.
                    startPosition = touch.position;

                    startWall = currentWall;

                    isUpState = isUp;
                    isDownState = isDown;
                }

                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    currentPosition = touch.position;
                    Vector2 distance = startPosition - currentPosition;

                    // Vertical wins when |dy| is greater than |dx|. For example, a start at
                    // (100,100) and a current point of (105,125) give |dy| 25 against |dx| 5, and
                    // dy 25 is over 20, so a jump is requested if none was made yet in this touch.
                    if (!(Mathf.Abs(distance.y) <= Mathf.Abs(distance.x)) && canLeftRight == true)
                    {
                        canUpDown = false;
                        if (!((currentPosition.y - startPosition.y) <= swipeThreshold) && isUpState == isUp)
                            toYPositive = true;

                        else if (!((currentPosition.y - startPosition.y) >= -swipeThreshold) && isDownState == isDown)
                            toYNegative = true;
                    }

                    else if (!(Mathf.Abs(distance.x) <= Mathf.Abs(distance.y)) && canUpDown == true)
                    {
                        canLeftRight = false;
                        // startWall == currentWall fails once a wall jump has happened, so only
                        // one wall jump is made per touch.
                        if (!((currentPosition.x - startPosition.x) <= swipeThreshold) && startWall == currentWall)
                        {
                            toRight1 = true;
                            toRight2 = false;
                        }

                        else if (!((currentPosition.x - startPosition.x) >= -swipeThreshold) && startWall == currentWall)
                        {
                            toLeft1 = true;
                            toLeft2 = false;
                        }
                    }
                }

                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // The end of the touch resets the per-touch counters, unlocks both axes and
                    // drops any request not yet carried out.
                    isUp = 0;
                    isDown = 0;

                    canLeftRight = true;
                    canUpDown = true;
                    toYPositive = false;
                    toYNegative = false;
                    toRight1 = false;
                    toRight2 = false;
                    toLeft1 = false;
                    toLeft2 = false;
                }
            }
        }


        //##JUMP## 
        if (jumpOn == 1 && toYPositive == true)
        {
            if (canAnimate == true)
            {
                // Counted even when the jump is refused below, so the swipe is used up either way.
                isUp++;

                // A new jump restarts the clip unless the current jump has already lifted the root
                // joint to 1.6 or higher.
                if (character.animation.IsPlaying("jump") && rootJointTransform.localPosition.y >= 1.6f)
                {

                }
                else
                {
                    jumpSFX.Play();
                    character.animation.CrossFadeQueued("jump", 0.1f, QueueMode.PlayNow); 
                }
            }

            toYPositive = false;
        }

        //##SLIDE##
        if (slideOn == 1 && toYNegative == true)
        {
            if (canAnimate == true)
            {
                isDown++;
                // Coming out of any jump, the slide blends over 0.2 s instead of 0.1 s.
                if (character.animation.IsPlaying("leftjump") || character.animation.IsPlaying("rightjump") || character.animation.IsPlaying("jump"))
                {
                    slideSFX.Play();
                    character.animation.CrossFadeQueued("slide", 0.2f, QueueMode.PlayNow); 
                    slideSFX.Play();
                }

                else
                {
                    slideSFX.Play();
                    character.animation.CrossFadeQueued("slide", 0.1f, QueueMode.PlayNow); 
                }
            }

            toYNegative = false;
        }


        //##WALLJUMPS##
        if (gravityOn == 1)
            if (toRight1 == true || toRight2 == true)
                if (canAnimate == true && currentWall != 1)
                    if (rootJointTransform.localPosition.y >= 1.8f)
                    {
                        
                    }
                    else
                    {
                        // The flags are cleared only when the wall jump happens. While the root
                        // joint is at 1.8 or higher, the request waits for a later frame of the
                        // same touch.
                        wallJumpSFX.Play();
                        character.animation.CrossFadeQueued("rightjump", 0.1f, QueueMode.PlayNow); 
                        // Rolls the pivot 90 degrees about Vector3.back over 0.8 s: a negative
                        // amount for a right jump and a positive amount for a left one. The
                        // currentWall != 1 check above keeps the wall index within -1 to 1.
                        StartCoroutine(RotateObject(characterTransform.position, Vector3.back, -90, 0.8f));
                        currentWall++;
                        toRight1 = false;
                        toRight2 = false;
                    }

        if (gravityOn == 1)
            if (toLeft1 == true || toLeft2 == true)
                if (canAnimate == true && currentWall != -1)
                    if (rootJointTransform.localPosition.y >= 1.8f)
                    {
                       
                    }
                    else
                    {
                        wallJumpSFX.Play();
                        character.animation.CrossFadeQueued("leftjump", 0.1f, QueueMode.PlayNow);
                        StartCoroutine(RotateObject(characterTransform.position, Vector3.back, 90, 0.8f));
                        currentWall--;
                        toLeft1 = false;
                        toLeft2 = false;
                    }
        // Gravity points toward the current wall each frame: +x for the right wall, -y for the
        // floor and -x for the left wall, all with magnitude 10.
        if (currentWall == 1)
        {
            Physics.gravity = new Vector3(10, 0, 0);
        }
        if (currentWall == 0)
        {
            Physics.gravity = new Vector3(0, -10, 0);
        }
        if (currentWall == -1)
        {
            Physics.gravity = new Vector3(-10, 0, 0);
        }

        //##REST TIMECOUNTER##
        timeCounterValue = timeCountVal.levelTimerOutValue;
		
		// An exact zero on the level timer kills the character unless an obstacle death is already
		// playing. This block repeats every frame while the timer stays at zero.
		if(timeCounterValue == 0 && !character.animation.IsPlaying("death"))
		{
			character.animation.CrossFade("timedeath", 0.5f);
			counterSFX.Stop();
			// Guarded so that the time-out sound plays only once, even though the block repeats.
			if (!timedeathPlayedSFX)
			{
				timedeathPlayedSFX = true;
				timeDeathSFX.Play();
			}
			Time.timeScale = 0.7f;

            // Slows the run frame by frame. With deathSpeed 5 and a rate of 0.5, it reaches 0
            // after 10 frames and is then held at 0 instead of going negative.
            deathSpeed -= deathSpeedNegRate;
            if (deathSpeed >= 0.01f) {} else { deathSpeed = 0; }

            canAnimate = false;
			deathTrigger = 1;
			boostSpeed = 0;
			
			nitroPanel.StartTransition ("Dismiss Back");
			ghostRunnerPanel.StartTransition ("Dismiss Back");
			bonusMagnetPanel.StartTransition ("Dismiss Back");
		}
		
        //##DEATH SFX##
        if (deathTrigger == 1 && !deathPlayedSFX)
        {
            // The static death sound plays only for trigger deaths, because a timer death has
            // already played its own sound.
            deathPlayedSFX = true;
            if (timeCounterValue != 0)
                staticDeathSFX.Play();
        }

        //##NITRO##
        nitroRate += Time.deltaTime * nitroRateMult;

        // With nitroRateMult at 0 the rate stays at 0, so this end branch runs only once a boost
        // has lasted nitroTime seconds, given a positive nitroTime. For example, nitroTime 3 at
        // timeScale 0.5 lasts 6 real seconds.
        if (nitroRate < nitroTime) { } else
        {
            nitroPanel.StartTransition("Dismiss Back");
            character.animation["run"].speed = 1;
			boostSpeed = 0;
            nitroRate = 0;
            nitroRateMult = 0;
            if (deathTrigger != 1)
            {
                // The effects are unparented so they stay where the boost ended, and the streak
                // stops emitting. They are not destroyed here.
                clonedNitroFX.transform.parent = null;
                clonedNitroLightStreakFX.particleEmitter.emit = false;
                clonedNitroLightStreakFX.transform.parent = null;
            }
        }

        if (deathTrigger == 1) {
            // Runs every frame after a death: the flame effect is destroyed and the light streak
            // stops emitting.
            Destroy(clonedNitroFX);
            if (clonedNitroLightStreakFX) clonedNitroLightStreakFX.particleEmitter.emit = false;
        }

        //##TIMESTOPPER##
        timeStopperRate += (Time.deltaTime * timeStopperRateMult);
        
        if (timeStopperRate < timeStopperTime) { } else
        {
            // Ending the stop hands the display back to the score panel, sets timeOnOffTrigger
            // again and restarts the counter sound.
            timeStopperPanel.StartTransition("Dismiss Back");
            scoreTextPanel.StartTransition("Bring In Forward");
            timeStopperRate = 0;
            timeStopperRateMult = 0;
            timeOnOffTrigger = true;
            counterSFX.Play();
        }

        //##GHOSTRUNNER##
        ghostRunnerRate += Time.deltaTime * ghostRunnerRateMult;

        if (ghostRunnerRate < ghostRunnerTime) { } else
        {
            ghostRunnerPanel.StartTransition("Dismiss Back");
            ghostRunnerRate = 0;
            ghostRunnerRateMult = 0;
            // Once the ghost runner expires, Death, StaticDeath and ElectricalDeath triggers can
            // kill again.
            ghostRunnerActive = false;
        }

        //##BONUSMAGNET##
        bonusMagnetRate += Time.deltaTime * bonusMagnetRateMult;
        
        // Same timer pattern as nitro. The end only hides the panel and clears bonusMagnetActive.
        if (bonusMagnetRate < bonusMagnetTime) { } else
        {
            bonusMagnetPanel.StartTransition("Dismiss Back");
            bonusMagnetRate = 0;
            bonusMagnetRateMult = 0;
            bonusMagnetActive = false;
        }

        Run();
    }

    public virtual void OnTriggerEnter (Collider other) {
		// Bonuses count only while the level timer value last read in Update is above 0.
		if(other.tag == "Bonus")
            if (!(timeCounterValue <= 0))
			    bonusObjectCount++;

        if (other.tag == "RedLine")
            redLineCount++;

        // Death triggers can be passed by sliding or with the ghost runner active, and each pass
        // is counted for the level result.
        if (other.tag == "Death")
            if (character.animation.IsPlaying("slide") || ghostRunnerActive == true)
            {
                canAnimate = true;
                yellowBoxTriggerCountReal++;
            }
            else
                if (godMode != true && deathTrigger == 0)
                {
					// deathSpeed 0 makes Run stop the pivot from the next frame. A timer death
					// instead slows the pivot gradually.
					deathTrigger = 1;

					canAnimate = false;
					deathSpeed = 0;
					boostSpeed = 0;
					character.animation.CrossFadeQueued("death", 0.1f, QueueMode.PlayNow);

					nitroPanel.StartTransition ("Dismiss Back");
					timeStopperPanel.StartTransition ("Dismiss Back");
                    // Pauses the time stopper timer where it is; its panel is dismissed on the
                    // line above.
                    timeStopperRateMult = 0;
					ghostRunnerPanel.StartTransition ("Dismiss Back");
					bonusMagnetPanel.StartTransition ("Dismiss Back");

					timeOnOffTrigger = false;
					counterSFX.Stop();

					Time.timeScale = 0.7f;
                }

        // These triggers can't be slid under. Only the ghost runner or godMode avoids them.
        if (other.tag == "StaticDeath")
            if (ghostRunnerActive != true && godMode != true && deathTrigger == 0)
            {
				deathTrigger = 1;

				canAnimate = false;
				deathSpeed = 0;
				boostSpeed = 0;
				character.animation.CrossFadeQueued("death", 0.1f, QueueMode.PlayNow);

				nitroPanel.StartTransition ("Dismiss Back");
				timeStopperPanel.StartTransition ("Dismiss Back");
				timeStopperRateMult = 0;
				ghostRunnerPanel.StartTransition ("Dismiss Back");
				bonusMagnetPanel.StartTransition ("Dismiss Back");

				timeOnOffTrigger = false;
				counterSFX.Stop();

				Time.timeScale = 0.7f;
			}

        if (other.tag == "ElectricalDeath")
           if (ghostRunnerActive != true && godMode != true && deathTrigger == 0)
           {
				deathTrigger = 1;

                canAnimate = false;
                deathSpeed = 0;
                boostSpeed = 0;
                character.animation.CrossFadeQueued("death", 0.1f, QueueMode.PlayNow);

				nitroPanel.StartTransition ("Dismiss Back");
				timeStopperPanel.StartTransition ("Dismiss Back");
				timeStopperRateMult = 0;
				ghostRunnerPanel.StartTransition ("Dismiss Back");
				bonusMagnetPanel.StartTransition ("Dismiss Back");

				timeOnOffTrigger = false;
				counterSFX.Stop();

				Time.timeScale = 0.7f;
			}

        if (other.tag == "Finish")
        {
            // Keys are built from the level index: level 3 gives Level3_yellowBoxCount,
            // Level3_bonusCount and Level3_restTimeValue. The rest time stored is the timer value
            // read in the last Update.
            Application.LoadLevel(scoreMenuLevel);

            curentLevelYellowBoxCount = "Level"+currentLevelIndex+"_yellowBoxCount";
            currentLevelBonusCount = "Level" + currentLevelIndex + "_bonusCount";
            currentLevelRestTimeValue = "Level" + currentLevelIndex + "_restTimeValue";

            PlayerPrefs.SetInt(curentLevelYellowBoxCount, yellowBoxTriggerCountReal);
            PlayerPrefs.SetInt(currentLevelBonusCount, bonusObjectCount);
            PlayerPrefs.SetFloat(currentLevelRestTimeValue, timeCounterValue);
        }

        if (other.tag == "Distance")
        {
            // Pauses the level timer and drops the boost. The nitro timer keeps running and ends
            // on its own.
            counterSFX.Stop();

            timeOnOffTrigger = false;

            nitroPanel.StartTransition("Dismiss Back");
            timeStopperPanel.StartTransition("Dismiss Back");
            ghostRunnerPanel.StartTransition("Dismiss Back");

            timeStopperRateMult = 0;
			boostSpeed = 0;
        }

        // Sits 8 units ahead of the pivot on z. It is computed on every trigger but used only by
        // the Nitro branch.
        nitroLightStreakPos = characterPivotTransform.position + new Vector3(0, 0, 8);

        if (other.tag == "Nitro")
        {
            nitroPanel.StartTransition ("Bring In Forward");
			// Adds 13 to currentSpeed from the next Update and speeds the run clip up to 1.1.
			boostSpeed = 13;
            character.animation["run"].speed = 1.1f;

            // A nitro taken during a boost leaves the running boost's effects behind and starts
            // the time again.
            if (nitroRateMult == 1)
            {
                clonedNitroFX.transform.parent = null;
                clonedNitroLightStreakFX.particleEmitter.emit = false;
                clonedNitroLightStreakFX.transform.parent = null;
            }
            nitroRate = 0;
            nitroRateMult = 1;

            // The flame follows the root joint and the streak follows the pivot, so both move with
            // the character until the boost ends.
            clonedNitroFX = Instantiate(nitroFX, rootJointTransform.position, rootJointTransform.rotation) as GameObject;
            clonedNitroLightStreakFX = Instantiate(nitroLightStreakFX, nitroLightStreakPos, characterPivotTransform.rotation) as GameObject;

            clonedNitroFX.transform.parent = rootJoint;
            clonedNitroLightStreakFX.transform.parent = characterPivotTransform;
        }

        if (other.tag == "TimeStopper")
        {
            counterSFX.Stop();

			// Does not reset timeStopperRate, so a second pickup during a stop does not extend it.
			// The ghost runner and bonus magnet pickups behave the same way.
			timeStopperRateMult = 1;
            timeOnOffTrigger = false;
            timeStopperPanel.StartTransition("Bring In Forward");
            scoreTextPanel.StartTransition("Dismiss Back");
         }

        if (other.tag == "GhostRunner")
        {
            ghostRunnerActive = true;

            ghostRunnerRateMult = 1;
            ghostRunnerPanel.StartTransition("Bring In Forward");
        }

        if (other.tag == "BonusMagnet")
        {
            bonusMagnetActive = true;

            bonusMagnetRateMult = 1;
            bonusMagnetPanel.StartTransition("Bring In Forward");
        }
    }

    public virtual void OnTriggerStay (Collider other) {
         // Inside a TimeScale zone the game runs at half speed, set on every physics step, and
         // leaving the zone restores 1.
         if (other.tag == "TimeScale")
            Time.timeScale = 0.5f;
    }

    public virtual void OnTriggerExit (Collider other) {
        if (other.tag == "TimeScale")
            Time.timeScale = 1;
    }

    public virtual void Run () {
        // After a death, runSpeed is overwritten with deathSpeed, so the value from before the
        // death is lost for the rest of the scene.
        if (deathTrigger == 1) {
           runSpeed = deathSpeed;
		}

		// Moves along the pivot's local forward axis, scaled by Time.deltaTime, so timeScale
		// slow-downs also slow the movement.
		characterPivotTransform.Translate((currentSpeed * Vector3.forward) * Time.deltaTime);
    }
    /// <summary>
    /// Coroutine that rolls the pivot by rotateAmount degrees about axis over rotateTime seconds,
    /// easing in and out. Each frame it applies only the growth of the smoothed fraction, so the
    /// per-frame turns add up to rotateAmount. For example, rotateTime 0.8 gives a rate of 1.25,
    /// which takes about 48 frames at 60 fps.
    /// </summary>
    public virtual IEnumerator RotateObject (Vector3 point, Vector3 axis, float rotateAmount, float rotateTime) {
        float step = 0.0f;
        float rate = 1.0f / rotateTime;
        float smoothStep = 0.0f;
        float lastStep = 0.0f;
        
        while (step < 1.0f) {
            step += Time.deltaTime * rate;
            smoothStep = Mathf.SmoothStep(0.0f, 1.0f, step);
            characterPivotTransform.Rotate (axis, rotateAmount * (smoothStep - lastStep));
            lastStep = smoothStep;
            yield return null;
        }
        
        if (!(step <= 1.0f)) {
            characterPivotTransform.Rotate (axis, rotateAmount * (1f - lastStep));
        }
    }
    public virtual void Main () {}
}
