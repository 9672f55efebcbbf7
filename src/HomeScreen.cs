/*
 * Runs a salon mini-game scene: a home screen, a level menu, a hair-care sequence and an accessory
 * picker. Unity callbacks (Awake, Start, OnEnable, OnDisable) wire drag events, ads, localization
 * and sound. Update then advances a fixed chain of steps while an object is being dragged: the
 * shampoo bottle, rubbing, the shower, the dryer, the scissors and sweeping. Each step is gated by
 * a completion flag and driven by a per-frame counter that feeds a blend shape and a progress-bar
 * material. Timed coroutines and Invoke calls move the camera and character between steps.
 * ResetToLevel clears every flag and counter so the chain can run again.
 */
using System;
using System.Collections;
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Promotion;
using PrileTec.Tools;
using PRIDALIN.Ads;


/// <summary>
/// Shared scene controller. Inspector-assigned fields tie it to scene objects, and the step flags
/// together with the private progress counters hold the game state that Update, the coroutines and
/// the button handlers read and write.
/// </summary>
public class HomeScreen : MonoBehaviour {
    public Sounds soundClass;
    public Vocals vocalClass;
    public Camera mainCam;
    public Camera UICam;
    public Transform moveCamWithThis;
    public PRIDALINAnimationCurve animCurve;
    public Transform door1;
    public Transform door2;
    public GameObject mainChar;
    public Transform hairWashChairPos;
    public Transform hairCutChairPos;
    public Transform chairForHairWash;
    public Transform chairForHairCut;
    public GameObject homeUI;
    public GameObject levelUI;
    public GameObject shopUI;
    public GameObject salonUI;
    public GameObject darkBg;
    /// <summary>
    /// The code reads these by index: 0 is the shampoo bottle, 3 is the rub target, 1 is the
    /// shower, 2 is the dryer and 4 is the scissors. ResetToLevel deactivates indices 0 to 5, so
    /// the array needs at least six entries.
    /// </summary>
    public GameObject[] draggables;
    public Camera fromCamera;
    public Vector3 startPos;
    public Transform hairPos;
    public bool dragStarted;
    public SkinnedMeshRenderer hairBlendShape;
    public GameObject shampooDrop;
    public GameObject mainShampooDrop;
    public ParticleSystem shampooParticles;
    public bool shampooBottleDone;
    public bool shampooApplied;
    public bool shampooDoneCompletely;
    public bool dryerDone;
    public bool hairCutDone;
    public bool zaduDone;
    public SkinnedMeshRenderer skinnedMeshRenderer;

    public GameObject ProgressBar;
    public Transform MainProgressBar;
    public int ProgressID;
    static float Progress;
    public GameObject nextBtn;
    public Transform zadu;
    public GameObject salonUITopPanel;
    public Transform blade1;
    public Transform blade2;
    public Transform zaduTop;
    public GameObject clipartView;
    public bool clipartViewOn;
    /// <summary>
    /// ClipArtSelected and ResetToLevel loop over indices 0 to 9, so this needs at least ten
    /// entries.
    /// </summary>
    public GameObject[] clipartOnGirl;
    public bool clipartCompleted;
    public bool playArea;
    public GameObject dancingBG;
    public Transform chair1;
    public Transform chair2;
    public Animator extraGirl;
    public Transform girlLightPosObj;
    public Material soundOnMat;
    public Material soundOffMat;
    public Transform soundTrans;
    public Transform soundTransSP;
    public GameObject uiBtns;
    /// <summary>
    /// Static, so it keeps its value across scene loads. Start reads it to choose between the level
    /// screen and the home view.
    /// </summary>
    public static bool dressUpToLevel;
    public ParticleSystem taskcompletionParticle;
    public ParticleSystem completionParticles;
    public GameObject localizationObj;
    public Renderer moreBtnRenderr;
    public GameObject MoreBtn;
    public GameObject TitleGo;
    public Texture2D[] TitleArray;
    string SysLang;
    public bool clipartSelectedBool;
    public ParticleSystem hairCutParticles;
    public ParticleSystem waterFallingParticles;
    public ParticleSystem hairFallingParticles;

    public GameObject rotateQuad;
    /// <summary>
    /// UnlockCliparts hides indices 0 to 7, so at least eight entries are expected.
    /// </summary>
    public GameObject[] locks;
    public AudioClip buttonSound;
    public GameObject menuBtn;
    public GameObject soundBtnInside;
    public GameObject hairDust;
    public GameObject handIndication;
    public ParticleSystem dressUpBtnParticle;
    public ParticleSystem salonBtnParticle;
    public ParticleSystem playParticle;
    /// <summary>
    /// Static, so it stays true for the rest of the process once Start sets it. AtGameStart
    /// therefore runs only on the first Start, and every later Start calls AtHomeScreen instead.
    /// </summary>
    public static bool Gamestarted;

    /// <summary>
    /// Step counters. showerProgress, dryerProgress, cutProgress and sweepProgress run on a 0 to
    /// 100 scale to match blend-shape weights. rubProgress runs from 0 to 1. VariablesReset zeroes
    /// all five.
    /// </summary>
    float showerProgress=0; float dryerProgress=0; float cutProgress=0; float sweepProgress=0; float rubProgress=0;
    int leftEyeBlinkIndex = 0;
    int rightEyeBlinkIndex = 1;
    bool canRotate;
    float rotateAngle;
    public GameObject roundIndication;
    /// <summary>
    /// Base scale of the broom, captured each time Scaling_Coroutine starts; the ping-pong offset
    /// is added on top of it.
    /// </summary>
    Vector3 scale;

  

    /// <summary>
    /// Runs before Start. If the promotion singleton does not exist yet, scene 0 is loaded instead
    /// and the rest of this scene's setup is skipped.
    /// </summary>
    void Awake()
    {
       
        if (!PRIDALINPromotion.Instance)
        {
           
			UnityEngine.Application.LoadLevel(0);
            return;
        }
    }

	/// <summary>
	/// Assigned in Start after the notification is scheduled, so it is null before this component's
	/// Start has run.
	/// </summary>
	public static HomeScreen Instance = null;
    // Use this for initialization
    void Start () {
        // Promotion hooks run only when ads have not been removed. The first Start in the process
        // triggers the game-start hook, and every later one triggers the home-screen hook.
        if(!PRIDALINAdmanager.Instance.IsAdRemoved)
        {
            if (!Gamestarted)
            {
                Gamestarted = true;
                PRIDALINPromotion.Instance.AtGameStart();
            }
            else
            {
                PRIDALINPromotion.Instance.AtHomeScreen();
            }
        }

		MoreButtonManager.instance.SetMoreButton (moreBtnRenderr);
        
        // Starts the broom's pulsing scale; a ZaduTop drag stops it in OnDragStarted.
        StartCoroutine("Scaling_Coroutine");

        PRIDALINAndroidNotification.Instance.ScheduleLocalNotification ("Prom Princess Beauty Salon", PRIDALINLocalizationExtended.TranslateIfAvailable("Be beautiful, Look Beautiful..!"));
		Instance = this;
        // Drag setup: dragging uses fromCamera, the dragged object is offset by (-0.5, 1, -1), and
        // its movement is smoothed with a lerp speed of 30. The list is cleared before the
        // draggables are re-added.
        PRIDALINDrag2DConfig config = PRIDALINDrag2DConfig.GetDefaultConfig();
        config.camera = fromCamera;
        config.offset = new Vector3(-0.5f, 1, -1);
        config.smoothLerp = true;
        config.lerpSpeed = 30f;
        PRIDALINSingleton<PRIDALINDrag2D>.Instance.SetConfig(config);
       
        PRIDALINSingleton<PRIDALINDrag2D>.Instance.ClearDraggableList();
        for (int i = 0; i < draggables.Length; i++)
        {
            PRIDALINSingleton<PRIDALINDrag2D>.Instance.AddToDraggable(draggables[i]);
        }
        // When the static flag is set, the scene opens directly on the level screen through
        // ResetToLevel. Otherwise it shows the home view, plays the title voice after one second
        // and starts the looping camera path.
        if(dressUpToLevel)
        {
            PRIDALINAdmanager.Instance.LevelScreenWillLoad();
            ResetToLevel();
        }
        else
        {
            PRIDALINExitPopupInteraction.HomeViewStarted();
            Invoke("DelayCall", 1f);
            // The rub target stays hidden until ApplyShampoo shows it.
            draggables[3].SetActive(false);
            Baby.animator.CrossFade("dance 01 (loop cycle-244-336)", 0f);
            
            // These are the same home pose values that ResetToLevel restores.
            Baby.transform.position = new Vector3(-1.45f, 0, 12.83f);
            Baby.transform.localEulerAngles = new Vector3(0, 60, 0);
            CameraPathAnimator.Instance.Animate("StartPath", mainCam.transform, 6f, CameraLooping);
        }
        

        // The icon material mirrors the current sound setting when the scene loads. SoundBtn keeps
        // it in sync afterwards.
        if(SoundManager._Instance.SoundON)
        {
            soundTrans.GetComponent<Renderer>().material = soundOnMat;
            soundTransSP.GetComponent<Renderer>().material = soundOnMat;
        }
        else
        {
            soundTrans.GetComponent<Renderer>().material = soundOffMat;
            soundTransSP.GetComponent<Renderer>().material = soundOffMat;
        }

        // Cliparts bought earlier are unlocked at once. CancelBtn repeats this check when the shop
        // closes during the clipart view.
        if(AdsUIManager.ClipartPurchased)
        {
            UnlockCliparts();
        }
        TitleFun();
    }

    /// <summary>
    /// Every subscription made here is removed in OnDisable. Keep the two lists matched so that no
    /// handler keeps firing on a disabled component.
    /// </summary>
    void OnEnable()
    {
        PRIDALINLocalizationController.Instance.languageChanged += TitleFun;
		PRIDALINPromotionExtraConfig.Instance.SetConfig (buttonSound, 1f);
        AdsUIManager.shopScreenClose += CancelBtn;
        PRIDALINSingleton<PRIDALINDrag2D>.Instance.onDragStarted += OnDragStarted;
        PRIDALINSingleton<PRIDALINDrag2D>.Instance.onDragEnded += OnDragEnded;
    }

    /// <summary>
    /// Invoked with a one-second delay from Start and BackBtn. PlayBtn cancels it so the title
    /// voice does not play over the level menu.
    /// </summary>
    void DelayCall()
    {
        SoundManager._Instance.PlayVocalForceWithoutForce(soundClass.titleSound);
    }

    // Update is called once per frame
    void Update()
    {

        // All salon-step logic runs only while something is being dragged. OnDragStarted and
        // OnDragEnded toggle dragStarted.
        if (dragStarted)
        {
            if (!shampooBottleDone)
            {
                // The bottle counts as arriving when it is within 0.2 units of hairPos. The drag
                // is forced to end, and ApplyShampoo finishes the step over time.
                if (DragChecking.IsReach(draggables[0].transform.position, hairPos.position, 0.2f))
                {
                    
                    PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
                    StartCoroutine(ApplyShampoo());
                }
            }
            else
            {
               

                // Shower step: each frame the shower is within 2 units of a point offset from the
                // hair, showerProgress grows by 0.3, so the wet blend shape reaches 100 after about
                // 334 frames in range.
                if (DragChecking.IsReach(draggables[1].transform.position, (hairPos.position + new Vector3(0.9f, 0.2f, 0f)), 2f))
                {
                    roundIndication.SetActive(false);
                    // The completion check reads the weight set on an earlier frame, so the branch
                    // below fires on the first frame after showerProgress has passed 100.
                    showerProgress += 0.3f;
                    ProgressID = 1;

                    // _CutOff expects a 0..1 fill, which is why the 0..100 counters are scaled by
                    // 0.01; for example, showerProgress = 45 gives a cut-off of 0.45.
                    MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", showerProgress * 0.01f);

                    if (hairBlendShape.GetBlendShapeWeight(0) < 100)
                    {
                        hairBlendShape.SetBlendShapeWeight(0, showerProgress);
                    }
                    else
                    {
                        taskcompletionParticle.Play();
                        waterFallingParticles.gameObject.SetActive(true);
                        // dryerProgress is still 0 here, so the bar is reset to empty before the
                        // dryer step starts.
                        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", dryerProgress * 0.01f);
                        PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
                        draggables[1].SetActive(false);
                        draggables[2].SetActive(true);
                        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.dryMyHair);
                        shampooParticles.Stop();
                        SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
                    }
                }

                // Steps are checked in order: rubbing, then dryer, then haircut, then sweep. Each
                // branch is reached only after the flag before it is set, so only one of these
                // steps can advance in a frame.
                if (!shampooDoneCompletely)
                {
                    // Rubbing step: the rub target must be within 0.5 units of hairPos.
                    // rubProgress grows by 0.03 a frame, so shampooApplied is set after about 34
                    // frames in range (0.03 × 34 ≈ 1.02).
                    if (DragChecking.IsReach(draggables[3].transform.position, hairPos.position, 0.5f))
                    {
                        SoundManager._Instance.PlayingFxSoundsWithoutForce(soundClass.shampoo);

                        handIndication.SetActive(false);
                        roundIndication.SetActive(false);
                        rubProgress += 0.03f;
                        mainShampooDrop.SetActive(false);

                        if (rubProgress < 1)
                        {
                            shampooParticles.gameObject.SetActive(true);
                        }
                        else
                        {
                            shampooApplied = true;
                        }
                        // rubProgress is passed without the 0.01 scale because it already runs from
                        // 0 to 1.
                        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", rubProgress);
                        if (shampooApplied)
                        {
                            // When rubbing finishes, the bar is switched to the shower counter,
                            // showerProgress, for the next step.
                            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", showerProgress * 0.01f);
                            taskcompletionParticle.Play();
                            ProgressBar.SetActive(true);
                            shampooDoneCompletely = true;
                            draggables[3].SetActive(false);
                            draggables[1].SetActive(true);
                            PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
                            SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.timeForShower);
                            SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
                        }
                    }
                }
                else if (!dryerDone)
                {
                    if (DragChecking.IsReach(draggables[2].transform.position, (hairPos.position + new Vector3(1.2f, 0.2f, 0f)), 2f))
                    {
                        // Dryer step: this runs only after shampooDoneCompletely, and it uses
                        // blend shape 1 with counter dryerProgress and the same 0.3-per-frame rate
                        // as the shower.
                        roundIndication.SetActive(false);
                        dryerProgress += 0.3f;
                        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", dryerProgress * 0.01f);

                        if (hairBlendShape.GetBlendShapeWeight(1) < 100)
                        {
                            hairBlendShape.SetBlendShapeWeight(1, dryerProgress);
                        }
                        else
                        {
                            shampooParticles.gameObject.SetActive(false);
                            waterFallingParticles.Stop();
                            taskcompletionParticle.Play();
                            
                            PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
                            draggables[2].SetActive(false);
                            dryerDone = true;
                            StartCoroutine(DrierComplete());
                            SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
                            SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 8)]);
                        }
                    }
                }
                else if (!hairCutDone)
                {
                    // Haircut step: cutting lowers the dried-hair shape (dryerProgress) while
                    // raising the cut shape (cutProgress), so one fades into the other as the cut
                    // progresses.
                    if (DragChecking.IsReach(draggables[4].transform.position, hairPos.position, 1f))
                    {
                        // dryerProgress enters this step at about 100.5 from the dryer step and
                        // falls as cutProgress rises. For example, after 100 frames in range
                        // cutProgress is about 30 and dryerProgress about 70.5.
                        dryerProgress -= 0.3f; cutProgress += 0.3f;
                        roundIndication.SetActive(false);
                        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", cutProgress * 0.01f);
                        // The completion check reads blend shape 2's weight from the previous
                        // frame, so hairCutDone is set on the frame after cutProgress first passes
                        // 100.
                        if (hairBlendShape.GetBlendShapeWeight(2) < 100)
                        {
                            hairBlendShape.SetBlendShapeWeight(1, dryerProgress);
                            hairBlendShape.SetBlendShapeWeight(2, cutProgress);
                            hairCutParticles.Play();
                        }
                        else
                        {
                            taskcompletionParticle.Play();
                            PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
                            draggables[4].SetActive(false);
                            hairCutDone = true;
                            StartCoroutine(CuttingComplete());
                            SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
                            SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 8)]);
                        }
                    }
                }
                else if (!zaduDone)
                {
                    
                    // Sweep step: the broom head's x is clamped to the range 60.7 to 62.5, with y
                    // and z pinned. Any x outside the range snaps to the nearer edge.
                    if (zaduTop.position.x > 62.5f)
                    {
                        zaduTop.position = new Vector3(62.5f, 0.8f, -5.97f);
                    }
                    else if (zaduTop.position.x < 60.7f)
                    {
                        zaduTop.position = new Vector3(60.7f, 0.8f, -5.97f);
                    }
                    // The broom tilts by x position: -23 degrees below 61.5, +23 degrees above
                    // 61.7, and upright in between. For example, x = 61.0 gives -23 degrees and x
                    // = 62.0 gives +23 degrees.
                    if (zaduTop.position.x < 61.5f)
                    {
                        Animation2D.DoAnimate(zadu, new Vector3(0f, 180f, -23f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
                    }
                    else if (zaduTop.position.x > 61.7f)
                    {
                       
                        Animation2D.DoAnimate(zadu, new Vector3(0f, 180f, 23f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);

                    }
                    else
                    {
                        Animation2D.DoAnimate(zadu, new Vector3(0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
                    }

                    

                    hairFallingParticles.Play();
                    // sweepProgress grows by 0.3 on every dragging frame of this step, whether or
                    // not the broom moves. It reaches 100 after 334 frames (0.3 × 334 = 100.2).
                    sweepProgress += 0.3f;
                    MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", sweepProgress * 0.01f);
                    if (sweepProgress>=100)
                    {
                        hairDust.SetActive(false);
                        rotateQuad.SetActive(false);
                        taskcompletionParticle.Play();
                        // Moves the completion effect to the sweep area. ZaduComplete and
                        // ResetToLevel place it elsewhere for their own steps.
                        taskcompletionParticle.transform.position = new Vector3(61.5f, -1.5f, -5.27f);
                        PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
                        salonUI.SetActive(false);
                        StartCoroutine(ZaduComplete());
                        zaduDone = true;
                        SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
                        SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 8)]);
                    }
                }
            }
        }
        else
        {
            // While the clipart carousel is shown and nothing is being dragged, items 2 to 9 get
            // fixed rotations, and then all ten items are turned to face the main camera.
            if (clipartViewOn)
            {
                for (int i = 2; i < 10; i++)
                {
                    Arrange.Instance.ObjectThatWeHaveToArrange[i].transform.localEulerAngles = new Vector3(90f, -90f, 0f);
                    Arrange.Instance.ObjectThatWeHaveToArrange[5].transform.localEulerAngles = Vector3.zero;
                }
                for (int i = 0; i < 10; i++)
                {
                    Arrange.Instance.ObjectThatWeHaveToArrange[i].LookAt(mainCam.transform);
                }
            }
        }

        // Escape goes to the first matching screen: from the level menu it goes back home, in the
        // clipart view with an item picked it acts as Next, and in the play area it returns to the
        // level menu.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            if (levelUI.activeInHierarchy)
            {
                BackBtn();
            }
            else if (clipartViewOn && clipartSelectedBool)
            {
                NextBtn();
            }
            else if (playArea)
            {
                LevelBtn();
            }
        }
    }
   

    /// <summary>
    /// Alternates the two blades between 25 degrees and 0 every 0.1 seconds. Each pass starts a
    /// fresh copy of itself, so it runs until OnDragEnded calls StopAllCoroutines for the scissors.
    /// </summary>
    IEnumerator scissorBlades()
    {

        Animation2D.DoAnimate(blade1, new Vector3(0f, 25f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        Animation2D.DoAnimate(blade2, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        yield return new WaitForSeconds(0.1f);
        Animation2D.DoAnimate(blade1, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        Animation2D.DoAnimate(blade2, new Vector3(0f, 25f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(scissorBlades());
    }

    /// <summary>
    /// WaitForSeconds(0.0001f) defers the rest to a later frame. The bottle's collider is disabled
    /// so it cannot be picked up again, and ResetToLevel re-enables it. A drop animates from the
    /// bottle to hairPos; after one second the resting drop replaces it, the rub target appears,
    /// and shampooBottleDone switches Update to the rubbing branch.
    /// </summary>
    IEnumerator ApplyShampoo()
    {
        yield return new WaitForSeconds(0.0001f);
        SoundManager._Instance.PlayingFxSoundsWithForce(soundClass.shampooApply);
        draggables[0].GetComponent<Collider>().enabled = false;
        draggables[0].transform.position = hairPos.position + new Vector3(1f, 0f, 0f);
        draggables[0].transform.localEulerAngles = new Vector3(0f, 180f, -60f);
        shampooDrop.SetActive(true);
        shampooDrop.transform.position = draggables[0].transform.position;
        Animation2D.DoAnimate(shampooDrop.transform, hairPos.position, Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 0.1f);
        Animation2D.DoAnimate(shampooDrop.transform.GetChild(1), new Vector3(0f, -0.55f, 0f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 0.5f);
        yield return new WaitForSeconds(1f);
        shampooDrop.SetActive(false);
        mainShampooDrop.SetActive(true);

        ProgressBar.SetActive(true);
        draggables[0].SetActive(false);
        draggables[3].SetActive(true);
        shampooBottleDone = true;
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.rubItWell);

        handIndication.SetActive(true);
    }

    /// <summary>
    /// Runs after the dryer step. It turns the camera and the wash chair, then resets blend shape 0
    /// (the wet shape) to 0 and leaves the dried shape in place. The character is unparented from
    /// the wash chair and sent to hairWashChairPos. Finally Next is shown, and NextBtn's last
    /// branch takes the character to the haircut chair.
    /// </summary>
    IEnumerator DrierComplete()
    {
        yield return new WaitForSeconds(1f);
        salonUI.SetActive(false);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 2f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(0f, 2.31f, 1.4f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 2f);
        yield return new WaitForSeconds(1f);
        Animation2D.DoAnimate(chairForHairWash, new Vector3(0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        yield return new WaitForSeconds(1f);
        Animation2D.DoAnimate(chairForHairCut, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 140f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 1f, animCurve, 1f);
        yield return new WaitForSeconds(2f);
        hairBlendShape.SetBlendShapeWeight(0, 0f);
        
        
        Baby.transform.parent = null;
        Animation2D.DoAnimate(Baby.transform, hairWashChairPos.position, Animation2D.AnimationMode.Position, false, 1f, animCurve, 0.1f);
        Animation2D.DoAnimate(Baby.transform, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 1f, animCurve, 1f);
        yield return new WaitForSeconds(1f);
        Baby.animator.CrossFade("idle stand loop", 0f);
        nextBtn.SetActive(true);
    }

    /// <summary>
    /// Runs after the haircut step. It moves the camera to the floor area, restarts the broom's
    /// pulsing, shows the hair dust, broom and broom head, and hides the top panel, which sets up
    /// the sweep branch in Update.
    /// </summary>
    IEnumerator CuttingComplete()
    {
        yield return new WaitForSeconds(1f);
        salonUI.SetActive(false);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 47.18187f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 2f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(-1.11f, 2.31f, -4.11f), Animation2D.AnimationMode.Position, false, 0f, animCurve, 2f);
        yield return new WaitForSeconds(2f);
        StartCoroutine("Scaling_Coroutine");
        hairDust.SetActive(true);
        Animation2D.DoAnimate(chairForHairCut, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.timeToCleanFeet);
        Baby.animator.CrossFade("Clean Dust Pos", 0f);
        salonUI.SetActive(true);
        salonUITopPanel.SetActive(false);
        zadu.gameObject.SetActive(true);
        zaduTop.gameObject.SetActive(true);
        // sweepProgress is 0 at this point after a reset, so the bar starts empty for sweeping.
        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", sweepProgress * 0.01f);
    }

    /// <summary>
    /// Runs after the sweep. Two camera moves use delays of 0 and 3 seconds, and the 5-second wait
    /// covers both. The clipart carousel then opens, and clipartViewOn starts the per-frame facing
    /// code in Update.
    /// </summary>
    IEnumerator ZaduComplete()
    {
        yield return new WaitForSeconds(1f);
        

        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 2f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(-2f, 2.31f, -1f), Animation2D.AnimationMode.Position, false, 0f, animCurve, 2f);
        yield return new WaitForSeconds(3f);
        
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 2f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 3f, animCurve, 2f);
        yield return new WaitForSeconds(5f);
        uiBtns.SetActive(false);
        clipartView.SetActive(true);
        clipartViewOn = true;

        yield return new WaitForSeconds(0.2f);
       
        taskcompletionParticle.transform.position = new Vector3(60f, -0.4f, -5.27f);
        Arrange.Instance.CenterPoint.transform.localEulerAngles = new Vector3(0, 270, 0);
    }


    /// <summary>
    /// Both arrow handlers turn the carousel centre by 36 degrees: one degree per frame for 36
    /// frames, in opposite directions.
    /// </summary>
    public void nextBtnClipart()
    {
        SoundManager._Instance.Button_AudioSource.Play();
        rotateAngle = 36;
        StartCoroutine(startRotate());
    }
    public void previousBtnClipart()
    {
        SoundManager._Instance.Button_AudioSource.Play();
        rotateAngle = 36;
        StartCoroutine(startRotateInvers());
    }
    /// <summary>
    /// Uses an integer frame counter compared with rotateAngle, so a rotateAngle of 36 gives
    /// exactly 36 one-degree steps.
    /// </summary>
    IEnumerator startRotate()
    {
        int i = 0;
        
        canRotate = false;
        while (i < rotateAngle)
        {
            Arrange.Instance.CenterPoint.transform.Rotate(0f, 1f, 0f);
            yield return 0;
            i++;
        }
        
        canRotate = true;

    }
    IEnumerator startRotateInvers()
    {
        int i = 0;
        
        canRotate = false;
        while (i < rotateAngle)
        {
            Arrange.Instance.CenterPoint.transform.Rotate(0f, -1f, 0f);
            yield return 0;
            i++;
        }
        
        canRotate = true;


    }
    /// <summary>
    /// Turns InputX off for the given number of seconds and then back on.
    /// </summary>
    IEnumerator InputEnable(float time)
    {
        InputX.enabled = false;
        yield return new WaitForSeconds(time);
        InputX.enabled = true;
    }

    /// <summary>
    /// An item counts as selected only when it sits at the carousel's front position. Unity's
    /// Vector3 equality tolerates tiny float differences, so a rotation that lands almost exactly
    /// on that point still matches.
    /// </summary>
    public void ClipartObjSelected(int index)
    {
        if (Arrange.Instance.ObjectThatWeHaveToArrange[index].transform.position == new Vector3(-0.187f, 1.775f, -0.977f))
        {
            clipartSelectedBool = true;
            ClipArtSelected(index);
        }
    }

    /// <summary>
    /// Hides all ten accessories on the character and shows the chosen one, so only one is ever
    /// active. It is reached only through ClipartObjSelected, which sets clipartSelectedBool first,
    /// so Next always appears.
    /// </summary>
    void ClipArtSelected(int index)
    {
        SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
        SoundManager._Instance.PlayVocalForceWithoutForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 8)]);
        taskcompletionParticle.Play();
        for (int i = 0; i < 10; i++)
        {
            clipartOnGirl[i].SetActive(false);
        }
        clipartOnGirl[index].SetActive(true);
        if (clipartSelectedBool)
        {
            nextBtn.SetActive(true);
        }
    }

	/// <summary>
	/// Records the start position so OnDragEnded can snap the object back. When the object has
	/// exactly one child, that child is shown during the drag. The name checks run in order and the
	/// first match wins; the shower, dryer, scissors and broom each start a looping effect sound.
	/// </summary>
	void OnDragStarted(GameObject o)
    {
        uiBtns.SetActive(false);
        dragStarted = true;
        startPos = o.transform.position;
        SoundManager._Instance.PlayExtraSounds(soundClass.objectPanelTap);
        if (o.transform.childCount == 1)
        {
            o.transform.GetChild(0).gameObject.SetActive(true);
        }
        roundIndication.SetActive(true);
        if (o.name.Contains("ShampooDragObj"))
        {
            roundIndication.SetActive(false);
            
        }
        else if (o.name.Contains("shower"))
        {
            roundIndication.SetActive(true);
            SoundManager._Instance.Fx_AudioSource.clip = soundClass.shower;
            SoundManager._Instance.Fx_AudioSource.loop = true;
            SoundManager._Instance.Fx_AudioSource.Play();
        }
        else if (o.name.Contains("hairdryer"))
        {
            roundIndication.SetActive(true);
            SoundManager._Instance.Fx_AudioSource.clip = soundClass.hairDryer;
            SoundManager._Instance.Fx_AudioSource.loop = true;
            SoundManager._Instance.Fx_AudioSource.Play();
        }
        else if (o.transform.name.Contains("scissor2"))
        {
            roundIndication.SetActive(true);
            SoundManager._Instance.Fx_AudioSource.clip = soundClass.scissor;
            SoundManager._Instance.Fx_AudioSource.loop = true;
            SoundManager._Instance.Fx_AudioSource.Play();
            StartCoroutine(scissorBlades());
        }
        else if (o.transform.name.Contains("ZaduTop"))
        {
            // Stops the broom's pulsing and sets a fixed scale, so the ping-pong offset is not
            // left on it while sweeping.
            StopCoroutine("Scaling_Coroutine");
            zadu.transform.localScale = new Vector3(0.02369005f, 0.02369005f, 0.02369006f);

            rotateQuad.SetActive(true);
            roundIndication.SetActive(false);
            SoundManager._Instance.Fx_AudioSource.clip = soundClass.brush;
            SoundManager._Instance.Fx_AudioSource.loop = true;
            SoundManager._Instance.Fx_AudioSource.Play();
        }
    }

    /// <summary>
    /// Every dragged object returns to the position stored in OnDragStarted, and the looping effect
    /// sound is cleared and stopped. For the scissors, StopAllCoroutines stops every coroutine on
    /// this component, including Scaling_Coroutine if it is running, and then the blades are reset
    /// to closed.
    /// </summary>
    void OnDragEnded(GameObject o)
    {
        uiBtns.SetActive(true);
        dragStarted = false;
        o.transform.position = startPos;
        roundIndication.SetActive(false);
        if (o.transform.childCount == 1)
        {
            o.transform.GetChild(0).gameObject.SetActive(false);
        }

        SoundManager._Instance.Fx_AudioSource.clip = null;
        SoundManager._Instance.Fx_AudioSource.loop = false;
        SoundManager._Instance.Fx_AudioSource.Stop();
        if (o.transform.name.Contains("scissor2"))
        {
            StopAllCoroutines();
            Animation2D.DoAnimate(blade1, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
            Animation2D.DoAnimate(blade2, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        }
    }

    #region LevelManager

    /// <summary>
    /// Starts the StartPath camera path again and passes itself as the callback, which keeps the
    /// home camera cycling. LoadSalon and LevelBtn stop it through
    /// CameraPathAnimator.Instance.StopAllCoroutines.
    /// </summary>
    void CameraLooping()
    {
        CameraPathAnimator.Instance.Animate("StartPath", mainCam.transform, 6f, CameraLooping);
    }

    /// <summary>
    /// Second link in the salon entry chain: LoadSalon, then GoInsideSalon, then MoveCam after two
    /// seconds, then InsideSalon, then InsideSalonIEnum, then SitOnChairForHairWash.
    /// </summary>
    void GoInsideSalon()
    {
        Animation2D.DoAnimate(mainCam.transform, new Vector3(2.435982f, 141.0614f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 2f);
       
        CloseDoors();
        Invoke("MoveCam", 2f);
    }

    /// <summary>
    /// Runs two paths at once, one moving moveCamWithThis over 9 seconds and one moving the camera
    /// over 10 seconds. The camera path's callback, InsideSalon, continues the chain.
    /// </summary>
    void MoveCam()
    {
        CameraPathAnimator.Instance.Animate("MoveWithThis", moveCamWithThis, 9f, ObjMoveStop);
        CameraPathAnimator.Instance.Animate("InsideSalonPath", mainCam.transform, 10f, InsideSalon);
        StartCoroutine(RotateChair());
    }
    /// <summary>
    /// Turns chair1 to 0 degrees after 2 seconds and chair2 to 180 degrees 3 seconds later.
    /// ResetToLevel sets them back to 180 and 0.
    /// </summary>
    IEnumerator RotateChair()
    {
        yield return new WaitForSeconds(2f);
        Animation2D.DoAnimate(chair1, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        yield return new WaitForSeconds(3f);
        Animation2D.DoAnimate(chair2, new Vector3(0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
    }

    /// <summary>
    /// Empty callback for the MoveWithThis path.
    /// </summary>
    void ObjMoveStop()
    {
        
    }
    void InsideSalon()
    {
        StartCoroutine(InsideSalonIEnum());
    }
    /// <summary>
    /// Walks the character to the wash chair over 4 seconds while the camera follows. The seat
    /// sequence then starts, and after a 5-second wait the camera frames the hair and the salon UI
    /// opens on the shampoo step.
    /// </summary>
    IEnumerator InsideSalonIEnum()
    {
        Animation2D.DoAnimate(mainCam.transform, new Vector3(0f, 2f, 5.19f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12.13f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        yield return new WaitForSeconds(1f);
        Baby.animator.CrossFade("walk cycle loop", 0f);
        Animation2D.DoAnimate(Baby.transform, hairWashChairPos.position, Animation2D.AnimationMode.Position, false, 0f, animCurve, 4f);
        Animation2D.DoAnimate(Baby.transform, new Vector3(0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(0f, 2.31f, 1.4f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 3f);
        yield return new WaitForSeconds(4f);
        Baby.animator.CrossFade("idle stand loop", 0f);
        StartCoroutine(SitOnChairForHairWash());
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 140f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 2f, animCurve, 1f);
        yield return new WaitForSeconds(5f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(0f, 2.59f, -1.752f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(21.62032f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);

        salonUI.SetActive(true);
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.applyShampoo);
    }

    void OpenDoors()
    {
        Animation2D.DoAnimate(door1, new Vector3(0f, -90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(door2, new Vector3(0f, 90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
    }
    void CloseDoors()
    {
        Animation2D.DoAnimate(door1, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(door2, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
    }

    /// <summary>
    /// Parents the character to the wash chair so that it moves with the chair when the chair turns
    /// to 0 degrees. DrierComplete unparents it.
    /// </summary>
    IEnumerator SitOnChairForHairWash()
    {
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.letMeTakeThatSeat);
        yield return new WaitForSeconds(2f);
        Baby.transform.parent = chairForHairWash;
        Baby.transform.localPosition = new Vector3(-0.67f, -2, 1.35f);
        Baby.transform.localEulerAngles = new Vector3(0f, -25f, 0f);
        Baby.animator.CrossFade("sitting on chair", 0f);
        yield return new WaitForSeconds(2f);
        Animation2D.DoAnimate(chairForHairWash, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
    }

    #endregion

    #region UI Functions
    public void TitleBtn()
    {
        SoundManager._Instance.PlayVocalForceWithoutForce(soundClass.titleSound);
    }

	public void LocalizationBtn()
     {
     SoundManager._Instance.Button_AudioSource.Play ();
    PRIDALINMultiLanguageMenu.Instance.Show ();
 }

    public void ShopBtn()
    {
        PRIDALINExitPopupInteraction.HomeViewEnded();
        SoundManager._Instance.Button_AudioSource.Play();
        shopUI.SetActive(true);
        homeUI.SetActive(false);
        
    }
    /// <summary>
    /// Subscribed to the shop-close event. Inside the clipart view it re-checks the purchase and
    /// returns to the carousel, showing Next again if an item was already picked. Anywhere else it
    /// returns to the home UI.
    /// </summary>
    public void CancelBtn()
    {
        if(clipartViewOn)
        {
            if(AdsUIManager.ClipartPurchased)
            {
                UnlockCliparts();
            }
            SoundManager._Instance.Button_AudioSource.Play();
            shopUI.SetActive(false);
            clipartView.SetActive(true);
            if(clipartSelectedBool)
            {
                nextBtn.SetActive(true);
            }
        }
        else
        {
            PRIDALINExitPopupInteraction.HomeViewStarted();
            SoundManager._Instance.Button_AudioSource.Play();
            shopUI.SetActive(false);
            homeUI.SetActive(true);
        }
    }
    /// <summary>
    /// Action_Sound_btn toggles the setting first, and SoundON is read afterwards to choose the
    /// icon material. The click sound plays only when sound ends up on.
    /// </summary>
    public void SoundBtn()
    {
        SoundManager._Instance.Action_Sound_btn();
        if(SoundManager._Instance.SoundON)
        {
            SoundManager._Instance.Button_AudioSource.Play();
            soundTrans.GetComponent<Renderer>().material = soundOnMat;
            soundTransSP.GetComponent<Renderer>().material = soundOnMat;
            soundBtnInside.GetComponent<Renderer>().material.SetFloat("_Effect", 0);
            
        }
        else
        {
            soundTrans.GetComponent<Renderer>().material = soundOffMat;
            soundTransSP.GetComponent<Renderer>().material = soundOffMat;
            soundBtnInside.GetComponent<Renderer>().material.SetFloat("_Effect", 0);
        }
    }
    /// <summary>
    /// Shows the level menu one second later through delayLoadLevel. The pending title voice is
    /// cancelled, and InputX is off for that second.
    /// </summary>
    public void PlayBtn()
    {
        PRIDALINExitPopupInteraction.HomeViewEnded();
        PRIDALINAdmanager.Instance.LevelScreenWillLoad();
        Invoke("delayLoadLevel", 1f);
        CancelInvoke("DelayCall");
        StartCoroutine(InputManager(1f));
        playParticle.Play();
        SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
    }

    void delayLoadLevel()
    {
        PRIDALINAdmanager.Instance.ShowInterstitial();
        SoundManager._Instance.Vocal_AudioSource.Stop();
        homeUI.SetActive(false);
        levelUI.SetActive(true);
    }

    /// <summary>
    /// LoadSalon runs one second later, with input blocked for that time.
    /// </summary>
    public void SalonBtn()
    {
        PRIDALINAdmanager.Instance.LevelScreenWillClose();
        soundBtnInside.GetComponent<Renderer>().material.SetFloat("_Effect", 0);
        salonBtnParticle.Play();
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.timeToVisitSalon);
        Invoke("LoadSalon", 1f);
        SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
        StartCoroutine(InputManager(1f));
    }
    /// <summary>
    /// Stops the home camera loop before starting the GoInSalon path, so two paths never drive the
    /// camera at once. The doors open 3 seconds into that path.
    /// </summary>
    void LoadSalon()
    {
        playArea = true;
        localizationObj.SetActive(false);
        levelUI.SetActive(false);
        darkBg.SetActive(false);
        uiBtns.SetActive(true);
        Baby.animator.CrossFade("idle stand loop", 0f);
        mainChar.transform.position = Vector3.zero;
        mainChar.transform.localEulerAngles = Vector3.zero;
        CameraPathAnimator.Instance.StopAllCoroutines();
        CameraPathAnimator.Instance.Animate("GoInSalon", mainCam.transform, 6f, GoInsideSalon);
        Invoke("OpenDoors", 3f);
    }

    /// <summary>
    /// The button audio source is muted before the dress-up scene loads by name one second later.
    /// </summary>
    public void DressUpBtn()
    {
        PRIDALINAdmanager.Instance.LevelScreenWillClose();
        Invoke("LoadDressUp", 1f);
        SoundManager._Instance.Button_AudioSource.volume = 0;
        SoundManager._Instance.Button_AudioSource.mute = true;
        dressUpBtnParticle.Play();
        SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
        StartCoroutine(InputManager(1f));
    }
    void LoadDressUp()
    {

        UnityEngine.Application.LoadLevel("Final_Scene");
    }
    /// <summary>
    /// Turns InputX off for the given number of seconds. The button handlers call it with the same
    /// one-second delay they pass to Invoke.
    /// </summary>
    IEnumerator InputManager(float time)
    {
        InputX.enabled = false;
        yield return new WaitForSeconds(time);
        InputX.enabled = true;
    }

    public void BackBtn()
    {
        PRIDALINExitPopupInteraction.HomeViewStarted();
        PRIDALINAdmanager.Instance.LevelScreenWillClose();
        Invoke("DelayCall", 1f);
        DressUPManager.ResetDressUp();
        
        SoundManager._Instance.Button_AudioSource.Play();
        levelUI.SetActive(false);
        homeUI.SetActive(true);
        soundBtnInside.GetComponent<Renderer>().material.SetFloat("_Effect", 0.2f);
    }
    /// <summary>
    /// Next has three stages, checked in this order. After the accessories are done it starts the
    /// closing dance. While the clipart view is open it marks the accessories done and closes the
    /// view. Otherwise, after the dryer step, it walks the character to the haircut chair.
    /// </summary>
    public void NextBtn()
    {
        SoundManager._Instance.Button_AudioSource.Play();
        if (clipartCompleted)
        {
            clipartViewOn = false;
            completionParticles.Play();
            
            Baby.transform.parent = null;
            Baby.animator.CrossFade("idle stand loop", 0f);
            Baby.transform.position = new Vector3(58f, -1f,-3f);
            Baby.transform.localEulerAngles = new Vector3(6f, 165f, 0f);
            SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[1]);
            SoundManager._Instance.BG_AudioSource.clip = soundClass.extraBG;
            SoundManager._Instance.BG_AudioSource.Play();
            menuBtn.GetComponent<Renderer>().material.SetFloat("_Effect", 0.2f);
            dancingBG.SetActive(true);
            nextBtn.SetActive(false);
            extraGirl.transform.position = new Vector3(62, -1, -3);
            extraGirl.transform.localEulerAngles = new Vector3(-6, 195, 0);
            extraGirl.CrossFade("dance1", 0f);
            Baby.animator.CrossFade("dance4", 0f);
        }
        else if(clipartView.activeInHierarchy)
        {
            uiBtns.SetActive(true);
            SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.loveTheAccessories);
            clipartCompleted = true;
            clipartView.SetActive(false);
        }
        else
        {
            waterFallingParticles.gameObject.SetActive(false);
            nextBtn.SetActive(false);
            Baby.transform.LookAt(hairCutChairPos.position);
            Baby.animator.CrossFade("walk cycle loop", 0f);
            Animation2D.DoAnimate(Baby.transform, hairCutChairPos.position, Animation2D.AnimationMode.Position, false, 0f, animCurve, 4f);
            Animation2D.DoAnimate(mainCam.transform, new Vector3(12f, 90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 4f);
            Animation2D.DoAnimate(mainCam.transform, new Vector3(-2f, 2.31f, -1f), Animation2D.AnimationMode.Position, false, 0f, animCurve, 4f);

            StartCoroutine(GotoCutHair());
        }
        
    }

    public void SettingBtn()
    {
        SoundManager._Instance.Button_AudioSource.Play();
    }
    /// <summary>
    /// Stops sounds, camera paths, animations, coroutines and every pending Invoke, then schedules
    /// ResetToLevel. CancelInvoke must run before the new Invoke, or the reset would be cancelled
    /// along with the rest.
    /// </summary>
    public void LevelBtn()
    {
        playArea = false;
        PRIDALINAdmanager.Instance.LevelScreenWillLoad();
        SoundManager._Instance.Vocal_AudioSource.Stop();
        SoundManager._Instance.Fx_AudioSource.Stop();
        SoundManager._Instance.Extra_AudioSource.Stop();
        PRIDALINAdmanager.Instance.ShowInterstitial();
        localizationObj.SetActive(true);
        SoundManager._Instance.Button_AudioSource.Play();
        CameraPathAnimator.Instance.StopAllCoroutines();
        Animation2D.StopAndRemoveAllAnimations(mainCam.transform);
        Animation2D.StopAndRemoveAllAnimations(Baby.transform);
        StopAllCoroutines();
        CancelInvoke();
        Invoke("ResetToLevel", 0.002f);
    }

    /// <summary>
    /// Restores the whole scene to the level-menu state: music, the home camera loop, the
    /// character's pose, doors, chairs, flags, counters, blend shapes, UI panels, draggables and
    /// accessories. The bottle's collider, which ApplyShampoo disabled, is re-enabled and the
    /// bottle is put back at its start position.
    /// </summary>
    public void ResetToLevel()
    {
        SoundManager._Instance.BG_AudioSource.clip = soundClass.mainBG;
        SoundManager._Instance.BG_AudioSource.Play();
        if(!AdsUIManager.removeAdsPurchased)
        {
            PRIDALINAdmanager.Instance.ShowInterstitial();
        }
        CameraPathAnimator.Instance.Animate("StartPath", mainCam.transform, 6f, CameraLooping);
        Baby.animator.CrossFade("dance 01 (loop cycle-244-336)", 0f);
        Baby.transform.parent = null;
        Baby.transform.position = new Vector3(-1.45f, 0, 12.83f);
        Baby.transform.localEulerAngles = new Vector3(0,60,0);
        CloseDoors();
        BoolsReset();
        VariablesReset();
        menuBtn.GetComponent<Renderer>().material.SetFloat("_Effect", 0f);
        salonUI.SetActive(false);
        clipartView.SetActive(false);
        dancingBG.SetActive(false);
        uiBtns.SetActive(false);
        levelUI.SetActive(true);
        homeUI.SetActive(false);
        darkBg.SetActive(true);
        Animation2D.DoAnimate(chair1, new Vector3(0, 180, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        Animation2D.DoAnimate(chair2, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);
        Animation2D.DoAnimate(chairForHairWash, new Vector3(0, 180, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(chairForHairCut, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        shampooParticles.gameObject.SetActive(false);
        extraGirl.CrossFade("sitting on chair", 0f);
        extraGirl.transform.position = new Vector3(1f, 0f, 3.631f);
        extraGirl.transform.localEulerAngles = new Vector3(0f, 210f, 0f);
        // Hides draggables 0 to 5 and then re-enables only the shampoo bottle, so each round
        // starts at the first step.
        for(int i = 0; i < 6; i++)
        {
            draggables[i].SetActive(false);
        }
        for(int i = 0; i< 10; i++)
        {
            clipartOnGirl[i].SetActive(false);
        }
        salonUITopPanel.SetActive(true);
        zadu.gameObject.SetActive(false);
        zaduTop.gameObject.SetActive(false);
        rotateQuad.SetActive(false);
        nextBtn.SetActive(false);
        draggables[0].SetActive(true);
        shampooDrop.SetActive(false);
        draggables[0].GetComponent<Collider>().enabled = true;
        draggables[0].transform.position = new Vector3(60, -1.99f, -5.3f);
        draggables[0].transform.localEulerAngles = new Vector3(0, 180, 0);
       
        ProgressBar.SetActive(false);
        // showerProgress has just been reset to 0 by VariablesReset, so this empties the bar.
        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", showerProgress * 0.01f);
        waterFallingParticles.gameObject.SetActive(false);
        taskcompletionParticle.transform.position = new Vector3(60, 1.5f, -5.27f);
        Animation2D.DoAnimate(zadu, new Vector3(0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 0.1f);

    }
    
    /// <summary>
    /// Clears every step and clipart flag. Update's branch order depends on these, so a flag left
    /// set would skip its step.
    /// </summary>
    void BoolsReset()
    {
        shampooBottleDone = false;
        shampooApplied = false;
        shampooDoneCompletely = false;
        dryerDone = false;
        hairCutDone = false;
        zaduDone = false;
        clipartViewOn = false;
        clipartSelectedBool = false;
        clipartCompleted = false;
    }
    /// <summary>
    /// Zeroes the counters and all three hair blend shapes (wet, dried and cut) so the hair looks
    /// untouched again.
    /// </summary>
    void VariablesReset()
    {
        showerProgress = 0f;  dryerProgress = 0f;  cutProgress = 0f;  sweepProgress = 0f; rubProgress = 0f;
        hairBlendShape.SetBlendShapeWeight(0, 0f);
        hairBlendShape.SetBlendShapeWeight(1, 0f);
        hairBlendShape.SetBlendShapeWeight(2, 0f);
    }
    /// <summary>
    /// Parents the character to the haircut chair so that it turns with the chair. The bar is set
    /// from cutProgress, which is 0 after a reset, and the scissors appear last, which opens the
    /// haircut branch in Update.
    /// </summary>
    IEnumerator GotoCutHair()
    {
        Animation2D.DoAnimate(Baby.transform, new Vector3(0f, -90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 3.5f, animCurve, 0.5f);
        yield return new WaitForSeconds(4f);
        Baby.animator.CrossFade("idle stand loop", 0f);
        yield return new WaitForSeconds(2f);
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.illTakeMyPlaceHere);
        Baby.transform.parent = chairForHairCut;
        Baby.transform.localPosition = new Vector3(0.27f, -2.84f, -0.29f);
        Baby.transform.localEulerAngles = new Vector3(0, 117.7448f, 0);
        Baby.animator.CrossFade("sitting on chair", 0f);
        yield return new WaitForSeconds(1f);
        Animation2D.DoAnimate(chairForHairCut, new Vector3(0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(0.5797176f, 1.564704f, -0.9467819f), Animation2D.AnimationMode.Position, false, 1f, animCurve, 1f);
        Animation2D.DoAnimate(mainCam.transform, new Vector3(7.943298f, 90.69208f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 1f, animCurve, 1f);
        yield return new WaitForSeconds(1f);
        SoundManager._Instance.PlayVocalForceWithoutForce(vocalClass.needNewHairStyle);
        MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", cutProgress * 0.01f);
        salonUI.SetActive(true);
        
        draggables[4].SetActive(true);
    }
    #endregion
    
    /// <summary>
    /// Picks the title texture by language name: Arabic is 0 and Spanish is 9, in alphabetical
    /// order. Any other language falls back to index 3, the English texture. The texture is set on
    /// the shared material, so every renderer using that material changes too.
    /// </summary>
    void TitleFun()
    {
        SysLang = PRIDALINLocalizationController.GetSelectedLanguage.ToString();

        switch (SysLang)
        {
            case "Arabic":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[0];
                break;
            case "Chinese":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[1];
                break;
            case "Dutch":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[2];
                break;
            case "English":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[3];
                break;
            case "French":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[4];
                break;
            case "German":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[5];
                break;
            case "Japanese":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[6];
                break;
            case "Korean":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[7];
                break;
            case "Russian":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[8];
                break;
            case "Spanish":
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[9];
                break;
                default:
                TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture = TitleArray[3];
                break;

        }
    }

	public void MoreAppPress()
	{
	}

   /// <summary>
   /// Hides locks 0 to 7.
   /// </summary>
   public void UnlockCliparts()
    {
        for(int i = 0; i < 8; i++)
        {
            locks[i].SetActive(false);
        }
    }

    /// <summary>
    /// Pulses the broom's scale. Mathf.PingPong(time × 0.01, 0.005) rises from 0 to 0.005 over 0.5
    /// seconds and then falls back, so each axis gains up to 0.005 on a one-second cycle. For
    /// example, at 0.7 seconds it adds 0.003.
    /// </summary>
    IEnumerator Scaling_Coroutine()
    {
        float time = 0f;
        float speed = 0.01f;
        float s = 0.005f;
        scale = zadu.localScale;

        while (true)
        {
            zadu.localScale = new Vector3(Mathf.PingPong(
                    time * speed, s) + scale.x,
                Mathf.PingPong(time * speed, s) + scale.y,
                Mathf.PingPong(time * speed, s) + scale.z);

            time += Time.deltaTime;
            yield return 0;
        }
    }

    /// <summary>
    /// Removes the handlers added in OnEnable, so that drag, shop and language events no longer
    /// reach a disabled component.
    /// </summary>
    void OnDisable()
    {
        AdsUIManager.shopScreenClose -= CancelBtn;
        PRIDALINLocalizationController.Instance.languageChanged -= TitleFun;
        PRIDALINSingleton<PRIDALINDrag2D>.Instance.onDragStarted -= OnDragStarted;
        PRIDALINSingleton<PRIDALINDrag2D>.Instance.onDragEnded -= OnDragEnded;
    }
}
