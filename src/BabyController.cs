/*
 * Drives the dress-up screen for the baby model. A menu passes a category name to setMenuItem and
 * then an item index to setSubItem, which calls selectItem. selectItem puts that item on the Baby,
 * stores it in DressUPManager's static fields and moves the particle effect to the matching body
 * anchor. Start reapplies the stored DressUPManager selections, so the model opens in the saved
 * outfit. Two bool arrays indexed by category track which categories were dressed and which voice
 * lines may still play, and the static reSet and reSetMenu delegates let other code clear them
 * while this component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class BabyController : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance; setMenuItem and selectItem both switch on it, and
	/// a name outside their cases changes no clothing.
	/// </summary>
	public static string menuItem;		//Menu Item Selected
	/// <summary>
	/// Number of item picks between praise voice lines; it starts at 3 and is redrawn from 3 to 5
	/// after each praise.
	/// </summary>
	private int rndNo=3;
	public ParticleSystem pickUpParticle;
	public Transform particleSystem;
	public UI_Reference uiReference;
	public GameObject noneButton;
	public GameObject backBtn;
	/// <summary>
	/// These anchors are where the particle system is moved when an item of the matching category
	/// is applied.
	/// </summary>
	public Transform shoesPos;
	public Transform glassPos;
	public Transform onePiecePos;
	public Transform topPos;
	public Transform BottomPos;
	public Transform hairBandPos;
	public Transform eyePos;
	public Transform hairPos;
	public Transform earringPos;
	public Transform nacklacePos;
	/// <summary>
	/// Shown or hidden together by ShowLock; Start hides every one.
	/// </summary>
	public GameObject[] locks;
	public AudioClipManager audioClipManager;
	

	/// <summary>
	/// Any code can invoke reSet to clear isComplete, or reSetMenu to re-arm the category voice
	/// lines, on whichever controller is currently enabled.
	/// </summary>
	public delegate void ReSet();
	public static ReSet reSet;
	public static ReSet reSetMenu;

	
	private bool[] isComplete;              		//Will true else when we compete a particular type of dress
	/// <summary>
	/// Indexed like isComplete; true means the category's voice line may play the next time it is
	/// opened, and setMenuItem clears the flag after playing.
	/// </summary>
	private bool[] isMenuComplete;

	public static BabyController Instance;


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable means the static delegates reach only an
	/// enabled controller, which also becomes the static Instance.
	/// </summary>
	void OnEnable(){
		reSet += reSetComplete;
		reSetMenu += reSetMenuComplete;
		Instance = this;
	}

	void OnDisable(){
		reSet -= reSetComplete;
		reSetMenu -= reSetMenuComplete;
	}


	void Start () {

		isTop = false;									//if Top is enable
		isBottom = false;								//if Bottom is enabled
		
		// Cleared so that the first setMenuItem call plays no click sound.
		isOneTime=false;
		
		isComplete =new bool[10];       		 //[0]-> One Piece.. [1]-> Top..  [2]-> Bottom.. [3]-> Earring.. [4]-> Eye..[5]-> Hairband..[6]-> Hair.. [7]-> Necklace.. [8]-> Glass.. [9]-> Shoes 
		isMenuComplete = new bool[10];		
		         
		// Every category starts with its voice line available.
		reSetMenuComplete();  
		
		// Reapply the values that selectItem keeps in DressUPManager so the model starts in the
		// stored outfit.
		Baby.FullDressOn(DressUPManager.dress);
		Baby.TopOn(DressUPManager.top);
		Baby.bottomOn(DressUPManager.bottom);
		Baby.ShoesOn(DressUPManager.shoes);
		Baby.GlassesOn(DressUPManager.glass);
		Baby.EyeOn(DressUPManager.eye);
		Baby.HairOn(DressUPManager.hair);
		Baby.HairBandOn(DressUPManager.hairband);
		Baby.NecklaceOn(DressUPManager.necklace);
		Baby.EarringOn(DressUPManager.earring);
		
		ShowLock(false);	//Show Lock
		// After 0.4 seconds UpdateIt sets the button audio source to full volume and unmutes it.
		Invoke("UpdateIt",0.4f);	
	}
	
	void UpdateIt() {
		SoundManager._Instance.Button_AudioSource.volume = 1f;
		SoundManager._Instance.Button_AudioSource.mute = false;
	}


	void BottomBtn(int index){
		Baby.bottomOn(index);
	}

	void Update () {
	}

	/// <summary>
	/// Records the category and updates the sub-menu texture, plays the click from the second call
	/// on, and plays one random voice line for a category the first time it is opened after a menu
	/// reset.
	/// </summary>
	public void setMenuItem(string item){			//recived from Menu
		menuItem=item;
		uiReference.SetSubMenuTexture(item);		//update sub menu texture
		print(item);
		
		if(isOneTime)                               //play click sound
			SoundManager._Instance.Button_AudioSource.Play();
			 
		// Random.Range with int arguments excludes the upper bound, so (0,2) picks clip 0 or 1 and
		// (0,1) always picks clip 0. Each AudioClipManager array must therefore hold at least the
		// upper bound's number of clips.
		switch (menuItem) {	                        //play sound of Infant says
		
			case "OnePiece":
					if(isMenuComplete[0])
					{
						SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.dress[Random.Range(0,2)]);
						isMenuComplete[0]=false;
					}
				break;
			
			case "Top":
					if(isMenuComplete[1])
					{
						SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.top[Random.Range(0,2)]);
						isMenuComplete[1]=false;
					}
						 		
				break;
				
			case "Bottom":
				if(isMenuComplete[2])
				{
					SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.bottom[Random.Range(0,1)]);
					isMenuComplete[2]=false;
				}
						 		
				break;
				
			case "Earring":
				if(isMenuComplete[3])
				{
					SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.earring[Random.Range(0,2)]);
					isMenuComplete[3]=false;
				}
						 		
				break;
				
			case "Eye":
				if(isMenuComplete[4])
				{
					SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.eye[Random.Range(0,1)]);
					isMenuComplete[4]=false;
				}
						 		
				break;
				
			case "Hairband":
				if(isMenuComplete[5])
				{
					SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.hairBand[Random.Range(0,1)]);
					isMenuComplete[5]=false;
				}
						 		
				break;
				
			case "Hair":
					if(isMenuComplete[6])
					{
						SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.hair[Random.Range(0,3)]);
						isMenuComplete[6]=false;
					}
					
				break; 
				
			case "Necklace":
					if(isMenuComplete[7])
					{
						SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.Necklace[Random.Range(0,2)]);
						isMenuComplete[7]=false;
					}
				break;
			
			case "Glass":
					if(isMenuComplete[8])
					{
						SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.glass[Random.Range(0,3)]);
						isMenuComplete[8]=false;
					}
					break;
				
			case "Shoes":
					if(isMenuComplete[9])
					{
						SoundManager._Instance.PlayVocalForceWithoutForce(audioClipManager.shoes[Random.Range(0,1)]);
						isMenuComplete[9]=false;
					}
					break; 
						 		
			default:
					break;
		}
		isOneTime=true;
	}
	
	/// <summary>
	/// Applies item i of the current category; unless i is 11, it also plays the pick particle and
	/// effect sound and counts toward the next praise line.
	/// </summary>
	public void setSubItem(int i){				//recived from Menu
	
		print(i);
		subItem=i;				//update sub item	
		
		selectItem();			//display sub item	
		
		
		if(subItem!=11)
		{
			
				pickUpParticle.Play();     //play particle system
				SoundManager._Instance.PlayingFxSoundsWithForce(SoundManager._Instance.particles[0]);
			
			// rndNoTemp counts picks. With rndNo at 3, the check fails at counts 0, 1 and 2 and
			// succeeds on the fourth pick. The count then restarts at 1, so the next praise, with
			// a 3-second smile, comes rndNo picks later.
			if(rndNo==rndNoTemp)
			{
				SoundManager._Instance.PlayVocalForceWithoutForce(SoundManager._Instance.appreciationSounds[Random.Range(0,8)]);
				rndNoTemp=0;
				rndNo=Random.Range(3,6);
				BabyExpression.Instance.Smile(3f);
			}
			rndNoTemp++;
		}
	}
	
	private int rndNoTemp;
	
	
	
	private int subItem;		//hold subItem No.
	private bool isTop; 		// true  means already Top is on
	private bool isBottom;		// true means already Bottom is on
	
	private bool isOneTime;
	
	

	
	/// <summary>
	/// Puts subItem on the Baby for menuItem, stores it in DressUPManager, moves the particle
	/// system to that category's anchor and marks the category complete.
	/// </summary>
	void selectItem(){
		switch (menuItem) {         				 //display the sub item
		
			case "OnePiece":
										// display One Piece
					Baby.FullDressOn(subItem);
					// A one-piece replaces both top and bottom, so the next Top or Bottom pick
					// goes through the combined branch.
					isTop=isBottom=false;
					particleSystem.position = onePiecePos.position; 		//update particle position
					isComplete[0]=true;
					DressUPManager.SetDress(subItem);  					//Add the Index of save List
					break;
			
			case "Top":
					// With a bottom already on, only the top is swapped. Otherwise the combined
					// call is used, DressUPManager gets dress 11, this top and bottom 0 written
					// directly, and isBottom is set so later Top picks only swap the top.
					if(isBottom)
					{
						Baby.TopOn(subItem);
						DressUPManager.SetTop(subItem);
					}
					else
					{
						Baby.TopBottonOnTop(subItem);
						isBottom=true;
						DressUPManager.dress=11;
						DressUPManager.top=subItem;
						DressUPManager.bottom=0;
					}
					isTop=true;  
						 						// display Top
						 
					particleSystem.position = topPos.position; 						//update particle position
					isComplete[1]=true;
						
					break;
				
			case "Bottom":
					// Mirror of the Top case: with no top on, the combined call is used and top 0
					// is recorded.
					if(isTop)
					{
						Baby.bottomOn(subItem);
						DressUPManager.SetButtom(subItem);
					}
					else
					{
						Baby.TopBottonOnBottom(subItem);
						isTop=true;
						DressUPManager.dress=11;
						DressUPManager.bottom=subItem;
						DressUPManager.top=0;
					}
					particleSystem.position = BottomPos.position; 					//update particle position
					isBottom=true;
					isComplete[2]=true;
						 		
					break;
				
			case "Earring":
										// display Earring
					Baby.EarringOn(subItem);
					DressUPManager.earring=subItem;
					particleSystem.position = earringPos.position; 					//update particle position
					isComplete[3]=true;
					break;
				
			case "Eye":
										// display Eye
					Baby.EyeOn(subItem);
					particleSystem.position = eyePos.position; 						//update particle position
					isComplete[4]=true;
					 		
					DressUPManager.eye=subItem;
					break;
				
			case "Hairband":
										// display Hairband
					Baby.HairBandOn(subItem);
					particleSystem.position = hairBandPos.position; 				//update particle position
					isComplete[5]=true;
					DressUPManager.hairband=subItem;
					break;
				
			case "Hair":
										// display Hair
					Baby.HairOn(subItem);
					particleSystem.position = hairPos.position; 					//update particle position
					isComplete[6]=true;
					DressUPManager.hair=subItem;
					break; 
				
			case "Necklace":
										// display Neclase
					Baby.NecklaceOn(subItem);
					particleSystem.position = nacklacePos.position; 				//update particle position
					isComplete[7]=true;
					DressUPManager.necklace=subItem;
					break;
			
			case "Glass":
										// display Glass
					Baby.GlassesOn(subItem);
					particleSystem.position = glassPos.position; 					//update particle position
					isComplete[8]=true;
					DressUPManager.glass=subItem;
					 		
					break;
				
			case "Shoes":
										// display Shoes
					
					Baby.ShoesOn(subItem);
					particleSystem.position = shoesPos.position; 					//update particle position
					isComplete[9]=true;
					DressUPManager.shoes=subItem;
					 		
					 		
					break;
						 		
						 		
			default:
					break;
		}
		// The back button's _Effect shader value is set to 0.3 once any group has been completed:
		// one-piece, top and bottom; or earring, eye, hairband, hair and necklace; or glasses and
		// shoes. The flags stay true until reSet clears them.
		if((isComplete[0] && isComplete[1] && isComplete[2]) || (isComplete[3] && isComplete[4] && isComplete[5] && isComplete[6] && isComplete[7] ) || (isComplete[8] && isComplete[9]))	
		{
			backBtn.GetComponent<Renderer>().material.SetFloat("_Effect",0.3f);
			print ("jjjjjjjj");
		}
		
	}
	
	/// <summary>
	/// Runs from Start and through reSetMenu, re-arming every category's voice line.
	/// </summary>
	void reSetMenuComplete(){		//To re-set the Menu list
		for (int i=0;i<isMenuComplete.Length;i++) {
			isMenuComplete[i]=true;
		}
	}
	
	/// <summary>
	/// Runs through reSet, so the back-button condition must be met again from scratch.
	/// </summary>
	void reSetComplete(){			//To re-set the complete list
		for (int i=0;i<isComplete.Length;i++) {
			isComplete[i]=false;
		}
	}
	
	void ShowLock(bool islock){
		foreach(GameObject lockObj in locks)
		{
			lockObj.SetActive(islock);
		}
	}
	
	void openShopScreen(){
		AdsUIManager.Instance.openShopScreen();
	}
}

[System.Serializable]
public class AudioClipManager
{
	public AudioClip[] dress;
	public AudioClip[] top;
	public AudioClip[] bottom;
	public AudioClip[] glass;
	public AudioClip[] shoes;
	public AudioClip[] Necklace;
	public AudioClip[] eye;
	public AudioClip[] hair;
	public AudioClip[] hairBand;
	public AudioClip[] earring;
	
}
