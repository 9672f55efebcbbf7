/*
 * Runs the room scene, where the baby walks to one of three stations (dress-up, make-up or drawer)
 * and the view then switches to a menu. Start launches a camera path whose callback starts a
 * scripted camera tour; when the tour ends, isUserMode turns on and the idle animations and random
 * particles begin. Each Go* method is gated by isUserMode and starts a coroutine. That coroutine
 * walks the baby, turns and moves mainCam, deactivates mainCamObject, places the baby in front of
 * the UI camera and enables the matching menu objects. MenuClose or Escape reverses this, and
 * Escape on the room view loads another scene.
 */
using UnityEngine;
using System.Collections;
using PrileTec.Tools;
using PRIDALIN;


public class DressUpScript : MonoBehaviour {
	
	/// <summary>
	/// These are the menu roots. Indices 0, 1 and 5 open with every station, 2 opens with dress-up,
	/// 3 with make-up and 4 with the drawer.
	/// </summary>
	public GameObject [] dressMenuGameObject;
	public BabyController babyController;
	
	public Transform mainCam;
	public Transform moveObject;
	public Transform baby;
	public Transform mainDoor;
	public Transform drawer1;
	public Transform drawer2;
	public GameObject mainCamObject;
	public GameObject uiCamera;
    public GameObject shopScreen;
	
	public Transform safeDoor;
	public Transform safeDoor1;
	
	public PRIDALINAnimationCurve drawerCurve;
	public PRIDALINAnimationCurve dressUpCurve;
	public PRIDALINAnimationCurve makeUpCurve;
	public PRIDALINAnimationCurve drawerReturnCurve;
	public PRIDALINAnimationCurve dressUpReturnCurve;
	public PRIDALINAnimationCurve drawerCamCurve;
	
	public ParticleSystem dressUpParticle;
	public ParticleSystem drawerParticle;
	public ParticleSystem makeupParticle;
	
	public ParticleSystem dressUpParticleIn;
	public ParticleSystem drawerParticleIn;
	public ParticleSystem makeUpParticleIn;
	
	
	
	/// <summary>
	/// This is a static idle timer. IdleAnimationPlay adds to it and Update clears it on any mouse
	/// press, so clicks postpone the idle animations.
	/// </summary>
	public static float animatiomTime;
	private bool isOneTime = true;
	
	
	/// <summary>
	/// This is where the baby is placed while the UI camera shows the menus. The room placement is
	/// restored from startPosition and babyMainCamScale instead.
	/// </summary>
	private Vector3 babyUiCamPosition;
	private Vector3 babyMainCamPosition;
	
	private Vector3 babyUiCamScale;
	private Vector3 babyMainCamScale;

	private Vector3 drawerPosition;
	private Vector3 dressUpPosition;
	private Vector3 makeUpPosition;
	private Vector3 startPosition;
	
	private Vector3 drawerCamPosition;
	private Vector3 dressUpCamPosition;
	private Vector3 makeUpCamPosition;
	private Vector3 startCamPosition;
	
	private Quaternion startRotation;
	private Quaternion startCamRotation;
	private Quaternion startUiRotation;

	private bool isOpen = true;
	
	/// <summary>
	/// This static gate is read by the Go* methods. Their coroutines clear it while they run and
	/// set it again once the menu is up, so a second station can't start mid-transition.
	/// </summary>
	public static bool isUserMode;
	private bool isCamRotate = false;
	
	
	private string menuTemp;
	
	public Texture soundOn;
	public Texture soundOff;
	public Material soundButton;
	
	private Vector3 startLevelButton;
	private Vector3 endLevelButton;
	private Vector3 startvolumButton;
	private Vector3 endVolumButton;
	private Vector3 volumPosition;
	
	private Vector3 shopScreenPosition;
	
	private static int screenInfo;
	
	void Start () {

		InputX.enabled = true;
		drawerPosition = new Vector3(-0.72f, 0.01f, -7.0f);
		dressUpPosition = new Vector3(-4.15f, 0.01f, -7.0f);
		makeUpPosition = new Vector3(-4.1f, 0.01f, -5.4f);
		startPosition = new Vector3(-2.2f, 0.01f, -5.0f);
		startCamPosition = new Vector3(-2.2f, 1.2f, -3.19f);
		
		drawerCamPosition = new Vector3(-1.0f, 1.6f, -5.3f);
		dressUpCamPosition = new Vector3(-3.6f, 1.6f, -5.4f);
		makeUpCamPosition = new Vector3(-3.4f, 1.6f, -5.2f);
		
		startRotation = Quaternion.identity;
		startCamRotation = Quaternion.Euler(0,180,0);
		startUiRotation = Quaternion.Euler(0,180,0);
		
		// The scale is captured before anything moves, so MenuClose can restore it after the UI
		// scale of 20 has been applied.
		babyMainCamScale = baby.transform.localScale;
		babyUiCamScale = new Vector3(20,20,20);
		
		babyMainCamPosition = baby.transform.position;
		babyUiCamPosition = new Vector3(-54.2f, -3.65f, 5.0f);
		
		
		// The path animator gets a callback that starts CameraGoingInCoroutine. isUserMode stays
		// false until that tour finishes.
		CameraPathAnimator.Instance.Animate("StartPath", mainCam, 15.0f, 
			() => {
				
				CameraGoingIn();
			}
		);
		
		
		shopScreenPosition = new Vector3(-50.0f, 0.3f, 1.0f);
		
		
		isUserMode = false;
		
		// The door runs in parallel with the camera path: it waits 11 s and then swings open.
		StartCoroutine("OpenMainDoor");
		
		Baby.animator.CrossFade("idle stand loop",0.0f);
		// Every menu object starts hidden.
		DressUpMenuClose();
		
		// The sound button's texture is matched to the current sound state.
		if(SoundManager._Instance.SoundON)
		{
			soundButton.mainTexture = soundOn;
		}
		else
		{
			soundButton.mainTexture = soundOff;
		}
		
		Invoke("PlayEnterVocal", 1.0f);
		Baby.earringMaterial.shader = Shader.Find("Unlit/Transparent");
		Baby.necklaceMaterial.shader = Shader.Find("Unlit/Transparent");
	}
	
	
	void PlayEnterVocal(){
		SoundManager._Instance.PlayVocalForceWithForce(enterScreenVocal);
	}
	
	/// <summary>
	/// The subscription is paired with OnDisable, so this object is not called when the shop closes
	/// while it is disabled.
	/// </summary>
	void OnEnable() {

        AdsUIManager.shopScreenClose += CloseShopScreen;
    }
    void OnDisable() {
        AdsUIManager.shopScreenClose -= CloseShopScreen;
    }
	void Update () {
		
		// An inactive mainCamObject means a station menu is showing, so Escape returns to the
		// room. On the room view, Escape leaves for the salon_game scene instead.
		if(InputX.GetKeyUp(KeyCode.Escape) && mainCamObject.activeSelf==false)
		{
			MenuClose();
  
		}else if(InputX.GetKeyUp(KeyCode.Escape) && mainCamObject.activeSelf==true)
		{
			print("level screen");
			changeScence("salon_game");
       
		}
		
		// Any left-button press restarts the idle countdown.
		if(InputX.GetMouseButtonDown(0)){
			
			animatiomTime = 0;
		}
	
	}
	
	void CameraGoingIn(){
		
		StartCoroutine("CameraGoingInCoroutine");
	}
	
	IEnumerator CameraGoingInCoroutine(){
		
		// At 50 degrees/s, a 232-degree turn takes about 4.64 s, so the 4.5 s wait below ends just
		// before the turn finishes.
		ObjectRotation(50, 232, true);
		
		yield return new WaitForSeconds(4.5f);
		
		Invoke("PlayDrawerParticle",0);
		
		// The camera slides along -x at 1 unit per second, independent of frame rate, until x
		// passes -3.0.
		while(mainCam.position.x > -3.0f){
			
			mainCam.position -= new Vector3(Time.deltaTime,0,0);
			yield return 0;
		}
		
		Invoke("PlayDressUpParticle",0);
		
		// This 180-degree turn takes 3.6 s and overlaps the two 1.5 s waits that follow.
		ObjectRotation(50, 180, true);
		
		yield return new WaitForSeconds(1.5f);
		
		Invoke("PlayMakeUpParticle",0);
		
		yield return new WaitForSeconds(1.5f);
		
		// The camera moves forward at 1 unit/s up to z -3.2. The next 186-degree turn takes about
		// 3.72 s, so it is still finishing during the 3 s wait and the x slide back to -2.2.
		while(mainCam.position.z < -3.2){
			
			mainCam.position += new Vector3(0,0,Time.deltaTime);
			yield return 0;
		}
		
		ObjectRotation(50, 186, true);
	
		yield return new WaitForSeconds(3.0f);
		
		while(mainCam.position.x < -2.2){
			
			mainCam.position += new Vector3(Time.deltaTime,0,0);
			yield return 0;
		}
		
		yield return 0;
		
		// The station buttons respond only from here. The idle timer and the 4 s particle loop
		// also start here.
		isUserMode = true;
		
		StartCoroutine("IdleAnimationPlay");
		
		Invoke("PlayRandomParticle", 0);
		
		print("Start User Mode");
	}
	
	public void SubMenuBtn(int index){
		
		
	}
	
	public void changeScence(string scence)
	{
		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel(scence);
		// The flag is static, so it keeps its value after the scene is replaced.
		HomeScreen.dressUpToLevel = true;
	}
	
	/// <summary>
	/// This is ignored until the intro tour or a running transition has finished. Otherwise it
	/// starts the walk-and-camera sequence with a particle burst and a sound.
	/// </summary>
	public void GoDressUp(){
		
		if(!isUserMode) return;
		
		StartCoroutine("GoDressUpCoroutine");
		
		dressUpParticle.Play();
		
		SoundManager._Instance.PlayingFxSoundsWithoutForce(SoundManager._Instance.particles[0]);
	}
	
	void ObjectRotation(int speed, int angle, bool isRotate){
		
		StartCoroutine(RotationCoroutine(speed,angle,isRotate));
	}
	
	/// <summary>
	/// Turns mainCam about y by speed degrees per second, positive when isRotate is true and
	/// negative otherwise, until the summed turn reaches angle. The last frame can overshoot by one
	/// step; for example, speed 25 and angle 20 take 0.8 s.
	/// </summary>
	IEnumerator RotationCoroutine(int speed, int angle, bool isRotate){	

		float rotate = 0.0f;
		
		while(rotate < angle){
			
			
			float rotateAngle = Time.deltaTime*speed;
			
			if(isRotate) mainCam.Rotate(0, rotateAngle, 0);
			else mainCam.Rotate(0, -rotateAngle, 0);
			
			rotate += rotateAngle;
			yield return 0;
		}
		
	}
	IEnumerator GoDressUpCoroutine(){
			
		// Clearing the gate first stops Go* calls from starting another sequence while this one
		// runs.
		isUserMode = false;
		Baby.animator.CrossFade("walk cycle loop",0.0f);
		baby.LookAt(dressUpPosition);
		// Starts moving the baby toward dressUpPosition with dressUpCurve, and the camera work
		// below runs alongside it.
		Animation2D.DoAnimate(baby, dressUpPosition, Animation2D.AnimationMode.Position, false, 0.0f, dressUpCurve, 6.0f);
		
		yield return new WaitForSeconds(1.0f);
		ObjectRotation(25, 20, true);
		
		// Starting from z -3.19, the camera needs about 2.7 s to pass -5.9 and drifts about 0.68
		// to the left on x.
		while(mainCam.position.z > -5.9)
		{
			mainCam.position += new Vector3(-Time.deltaTime*0.25f,0,-Time.deltaTime);
			yield return 0;
		}
		
		yield return new WaitForSeconds(2.4f);
		
		// OpenSafeDoor only breaks once the quaternion y drops below -0.70 (about 89 degrees from
		// identity) while isUserMode is false. At 70 degrees/s, the 1 s window turns about 70
		// degrees, so the StopCoroutine call is what ends it.
		StartCoroutine("OpenSafeDoor");
		Baby.animator.CrossFade("idle stand loop",0.0f);
		yield return new WaitForSeconds(1f);
		StopCoroutine("OpenSafeDoor");
	
		// The doors snap back to identity before the view switches, so the next visit opens them
		// from closed again.
		safeDoor.rotation = Quaternion.identity;
		safeDoor1.rotation = Quaternion.identity;
		
		// Deactivating the main camera object hands the view to the UI camera. Update reads this
		// state to decide what Escape does.
		mainCamObject.SetActive(false);
		
		baby.position = babyUiCamPosition;
		baby.localScale = babyUiCamScale;
		baby.rotation = startUiRotation;
		
		babyController.setMenuItem( "OnePiece");
		
		menuTemp = "DressUp";
		isUserMode = true;
		
		dressMenuGameObject[0].SetActive(true);
		dressMenuGameObject[1].SetActive(true);
		dressMenuGameObject[2].SetActive(true);
		dressMenuGameObject[5].SetActive(true);
			
	}
	
	public void GoMakeUp(){
		
		if(!isUserMode) return;
		
		StartCoroutine("GoMakeUpCoroutine");
		
		makeupParticle.Play();
		
		SoundManager._Instance.PlayingFxSoundsWithoutForce(SoundManager._Instance.particles[0]);
	}
	
	IEnumerator GoMakeUpCoroutine(){
		
		isUserMode = false;
		
		Baby.animator.CrossFade("walk cycle loop",0.0f);
		baby.LookAt(makeUpPosition);
		Animation2D.DoAnimate(baby, makeUpPosition, Animation2D.AnimationMode.Position, false, 0.0f, makeUpCurve, 4.0f);
		
		yield return new WaitForSeconds(1.0f);
		
		// The 60-degree turn at 25 degrees/s takes about 2.4 s and overlaps the z move to -5.5.
		ObjectRotation(25, 60, true);
		
		while(mainCam.position.z > -5.5)
		{
			mainCam.position += new Vector3(0,0,-Time.deltaTime);
			yield return 0;
		}
		
		yield return new WaitForSeconds(0.5f);
		Baby.animator.CrossFade("idle stand loop",0.0f);
		yield return new WaitForSeconds(0.6f); 
		
		mainCamObject.SetActive(false);
		
		baby.rotation = startUiRotation;
		baby.position = babyUiCamPosition;
		baby.localScale = babyUiCamScale;
		
		menuTemp = "MakeUp";
		babyController.setMenuItem("Hairband");
		isUserMode = true;
		
		dressMenuGameObject[0].SetActive(true);
		dressMenuGameObject[1].SetActive(true);
		dressMenuGameObject[3].SetActive(true);
		dressMenuGameObject[5].SetActive(true);
	}
	
	
	public void GoDrawer(){
		
		if(!isUserMode) return;
		
		StartCoroutine("GoDrawerCoroutine");
		
		drawerParticle.Play();
		
		SoundManager._Instance.PlayingFxSoundsWithoutForce(SoundManager._Instance.particles[0]);
	}
	
	IEnumerator GoDrawerCoroutine(){

		isUserMode = false;
		
		Baby.animator.CrossFade("walk cycle loop",0.0f);
		baby.LookAt(drawerPosition);
		Animation2D.DoAnimate(baby, drawerPosition, Animation2D.AnimationMode.Position, false, 0.0f, drawerCurve, 6.0f);
		
		yield return new WaitForSeconds(2.0f);
		// This turn is negative (isRotate is false) and covers 60 degrees in about 2.4 s.
		ObjectRotation(25, 60, false);
		
		while(mainCam.position.z > -6.2)
		{
			mainCam.position += new Vector3(0,0,-Time.deltaTime);
			yield return 0;
		}
		
		yield return new WaitForSeconds(1.0f);
		
		// OpenTableDrawer slides both drawers out until drawer1's local z reaches 0.25.
		StartCoroutine("OpenTableDrawer");
		Baby.animator.CrossFade("idle stand loop",0.0f);
		
		yield return new WaitForSeconds(0.4f);
		
		
		mainCamObject.SetActive(false);
		baby.rotation = startUiRotation;
		baby.position = babyUiCamPosition;
		baby.localScale = babyUiCamScale;
		menuTemp = "drawer";
		babyController.setMenuItem("Shoes");
		isUserMode = true;
		
		StartCoroutine("CloseTableDrawer");
		
		dressMenuGameObject[0].SetActive(true);
		dressMenuGameObject[1].SetActive(true);
		dressMenuGameObject[4].SetActive(true);
		dressMenuGameObject[5].SetActive(true);
	}
	
	/// <summary>
	/// Restores the room view: it reactivates the main camera, returns the baby and camera to their
	/// start poses, plays the back sound and hides every menu object. The gate is set false and
	/// then true in the same call, so it ends open.
	/// </summary>
	public void MenuClose(){
		isUserMode = false;
		mainCamObject.SetActive(true);
		
		baby.localScale = babyMainCamScale;
		baby.rotation = startRotation;
		baby.position = startPosition;
		
		mainCam.position = startCamPosition;
		mainCam.rotation = startCamRotation;

		isUserMode = true;
		SoundManager._Instance.PlayingFxSoundsWithForce(backButtonClip);
		
		DressUpMenuClose();
	}
	
	/// <summary>
	/// Walks the baby back to startPosition. The callback delay equals the 4.0f passed to
	/// DoAnimate, and when it fires it restores the idle pose, the facing and the gate.
	/// </summary>
	public void MakeUpReturn(){
		Baby.animator.CrossFade("walk cycle loop",0.0f);
		PRIDALIN.Animation2D.DoAnimate(baby, startPosition, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.0f, makeUpCurve, 4.0f);
		CallBackDelay.Instance.WaitAndCall(4.0f, ()=>
			{
				isUserMode = true;
				Baby.animator.CrossFade("idle stand loop",0.0f);
				baby.rotation = startRotation;
			}
		);
	}
	
	/// <summary>
	/// This and DrawerReturn follow the MakeUpReturn pattern, each with its own curve and a 6 s
	/// delay that matches the 6.0f passed to DoAnimate.
	/// </summary>
	public void DressUpReturn(){
		Baby.animator.CrossFade("walk cycle loop",0.0f);
		PRIDALIN.Animation2D.DoAnimate(baby, startPosition, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.0f, dressUpReturnCurve, 6.0f);
		CallBackDelay.Instance.WaitAndCall(6.0f, ()=>
			{
				isUserMode = true;
				
				Baby.animator.CrossFade("idle stand loop",0.0f);
				baby.rotation = startRotation;
			}
		);
	}
	
	public void DrawerReturn(){
		Baby.animator.CrossFade("walk cycle loop",0.0f);
		PRIDALIN.Animation2D.DoAnimate(baby, startPosition, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.0f, drawerReturnCurve, 6.0f);
		CallBackDelay.Instance.WaitAndCall(6.0f, ()=>
			{
				isUserMode = true;
				Baby.animator.CrossFade("idle stand loop",0.0f);
				baby.rotation = startRotation;
			}
		);
	}
	
	IEnumerator StartCameraMove(){
		
		while(true){
			
			mainCam.position -= new Vector3(0,0,0.03f);
			yield return 0;
			
			if(mainCam.position.z < -6) break;
		}
		
	}
	
	IEnumerator OpenSafeDoor(){
		
		while(true){
			
			if(safeDoor.rotation.y<-0.70 && isUserMode == false) break;
			
			safeDoor.Rotate(0,-70*Time.deltaTime,0);
			safeDoor1.Rotate(0,70*Time.deltaTime,0);
			
			yield return 0;
			
		}
	}
	/// <summary>
	/// Translate uses the drawers' local axes. drawer2 moves 1.6 times as fast as drawer1, and only
	/// drawer1's local z decides when to stop.
	/// </summary>
	IEnumerator OpenTableDrawer(){
		
		while(true){
			
			if(drawer1.localPosition.z >= 0.25f) break;
			
			drawer1.Translate(0,0,0.75f*Time.deltaTime);
			drawer2.Translate(0,0,1.2f*Time.deltaTime);
			
			yield return 0;
			
		}
	}
	
	IEnumerator CloseTableDrawer(){
		
		while(true){
			
			if(drawer1.localPosition.z <= 0.15f) break;
			
			drawer1.Translate(0,0,-0.75f*Time.deltaTime);
			drawer2.Translate(0,0,-1.2f*Time.deltaTime);
			
			yield return 0;
			
		}
	}
	IEnumerator OpenMainDoor(){
		
		yield return new WaitForSeconds(11f);
		
		while(true){
			
			
			// This compares the quaternion y component, not an angle. Starting from identity, y
			// passes 0.9 after about 128 degrees of yaw, roughly 1.7 s at 75 degrees/s.
			if(mainDoor.rotation.y > 0.9f) break;
			
			mainDoor.Rotate(0,75*Time.deltaTime,0);
			yield return 0;
		}
		
		// One second later, CloseMainDoor snaps the door back to identity.
		Invoke("CloseMainDoor",1.0f);
		
	}
	
	IEnumerator MakeUpCamRotate(){
		
		while(true){
			
			mainCam.Rotate(0, 30*Time.deltaTime, 0);
			
			if(mainCam.rotation.w <= -0.40f) break;
			
			yield return 0;
		}
	}
	
	
	void CloseMainDoor(){
		
		mainDoor.rotation = Quaternion.identity;
		
	}
	
	void DressUpMenuOpen(){
		
		for(int i=0; i<dressMenuGameObject.Length; ++i){
			dressMenuGameObject[i].SetActive(true);
		}
		
	}
	void DressUpMenuClose(){
		
		for(int i=0; i<dressMenuGameObject.Length; ++i){
			dressMenuGameObject[i].SetActive(false);
		}
		
	}
	
	void PlayDrawerParticle(){
		
		drawerParticleIn.Play();
	}
	void PlayDressUpParticle(){
		dressUpParticleIn.Play();
		
	}
	void PlayMakeUpParticle(){
		
		makeUpParticleIn.Play();
		
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so cases 1 to 3 are equally likely. The
	/// trailing Invoke reschedules this every 4 s, so it keeps repeating once started.
	/// </summary>
	void PlayRandomParticle(){

		switch(Random.Range(1,4))
		{
		case 1:  Invoke("PlayMakeUpParticle",0);
		break;
		case 2:  Invoke("PlayDressUpParticle",0);
		break;
		case 3:  Invoke("PlayDrawerParticle",0);
		break;
		}
		Invoke("PlayRandomParticle",4.0f);
	}
	
	public void SettingButtonPress(){
		
		StartCoroutine("SettingButton_Coroutine");
	}
	IEnumerator SettingButton_Coroutine(){
		
		while(true){
			
			yield return 0;
		}
	}
	public void LevelButtonPress(){
		
		
	}
	
	/// <summary>
	/// SoundON is read after Action_Sound_btn has run, and the texture is chosen from it. The click
	/// sound plays only when sound is on.
	/// </summary>
	public void VolumeButtonPress(){
		
		print("volume akdsfj");
		SoundManager._Instance.Action_Sound_btn();
		
		if(SoundManager._Instance.SoundON)
		{
			soundButton.mainTexture = soundOn;
			SoundManager._Instance.Button_AudioSource.Play();
		}
		else
		{
			soundButton.mainTexture = soundOff;
		}
		
	}
	
	
	/// <summary>
	/// Counts only during user mode; after 5 idle seconds one of the three idle animations plays.
	/// </summary>
	IEnumerator IdleAnimationPlay(){
		
		while(true){
			
			if(isUserMode)
				animatiomTime += Time.deltaTime ;
			
			else 
				animatiomTime = 0;
				
			// The timer resets as soon as it exceeds 5 s, so the next idle animation needs another
			// full 5 s.
			if(animatiomTime > 5)
			{
				animatiomTime = 0;
				// BabyExpression.Instance.Sad(2) is called before each idle animation.
				BabyExpression.Instance.Sad(2);
				switch(Random.Range(0,3))
				{
				case 0 : Baby.animator.CrossFade("turning hands left-right 0",0);
						break;
				case 1 : Baby.animator.CrossFade("frames 1 0",0);
						break;
				case 2 : Baby.animator.CrossFade("Take 001",0);
						break;
				}
			}
			yield return 0;
		}
	}
	
	public AudioClip backButtonClip;
	public AudioClip enterScreenVocal;
	
    /// <summary>
    /// This is called through AdsUIManager.shopScreenClose and re-applies the stored
    /// BabyController.menuItem.
    /// </summary>
    public void CloseShopScreen()
    {
        babyController.setMenuItem(BabyController.menuItem);
    }

}
