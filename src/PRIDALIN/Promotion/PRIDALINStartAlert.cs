/*
 * Shows a promotional alert. Show stores the given AlertData, and SetUp writes its title, button
 * labels, message and colours onto the text meshes and renderers before the panel slides in from
 * above. Close slides the panel out, turns ads back on and releases promotional input; Action
 * closes it and opens the data's URL. CanInteract stays false during each slide, so button presses
 * in that time are ignored. The object starts inactive and persists across scene loads under the
 * PRIDALIN root.
 */
using UnityEngine;
using System.Collections;

namespace PRIDALIN.Promotion
{
	public class PRIDALINStartAlert : PRIDALINSingleton<PRIDALINStartAlert> {
	
		/// <summary>
		/// Set false while AnimateToShow or AnimateToHide runs; Close and Action check it.
		/// </summary>
		private bool CanInteract = true;
		public TextMesh Title;
		public TextMesh Message;
		public TextMesh No;
		public TextMesh Yes;
		public Renderer TitleRenderer;
		public Renderer ButtonRenderer;
		public Renderer MainBGRenderer;
		private bool isFirstTime = true;
		
		public float MaxMessageSize;
		public Transform CommonParent;
		public Camera ThisCamera;
	
		
		/// <summary>
		/// In the editor, fills any missing references by finding child objects by name under this
		/// transform.
		/// </summary>
		private void OnDrawGizmos(){
			
			if(ThisCamera == null){
				ThisCamera = transform.FindChild("Camera").GetComponent<Camera>();
			}
			
			if(CommonParent == null){
				CommonParent = transform.FindChild("CommonParent");
			}
			
			if(Title == null){
				Title = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh>();
				Message = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Message").GetComponent<TextMesh>();
				No = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
				Yes = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_Yes_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
				TitleRenderer = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_UpperPanel").GetComponent<Renderer>();
				ButtonRenderer = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").GetComponent<Renderer>();
				MainBGRenderer = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_BG").GetComponent<Renderer>();
			}
		}
		
		public static PRIDALINStartAlert Instance;
		
		public bool DataLoaded = false;
		
		
		public PRIDALINPromotionElement AssignedElement;
	
	
		/// <summary>
		/// Keeps the first instance; a later duplicate destroys only this component, not its game
		/// object.
		/// </summary>
		private void Awake () {
			if(Instance == null){
				Instance = this;
			} 
			else {
				if(Instance != this){
					Destroy (this);
				}
			}
		}
		
		
		private void Start () {
			// Stays hidden until Show, kept across scene loads and parented under the PRIDALIN
			// root.
			gameObject.SetActive(false);
			DontDestroyOnLoad(this.gameObject);
			PRIDALINHandling.MakeChildOfPRIDALIN(this.transform);
		
		}
		
		
		/// <summary>
		/// Places the panel at y 35 and waits half a second. For one second it then moves
		/// deltaTime*20 of the remaining distance toward y 0 each frame, so it eases in and settles
		/// near the target.
		/// </summary>
		IEnumerator AnimateToShow(){
			CanInteract = false;
			Vector3 StartPoint = new Vector3(0,35,-1.651632f);
			CommonParent.localPosition = StartPoint;
			
			yield return new WaitForSeconds(0.5f);
			
			float TimeStarted = Time.time;
			
			while(Time.time - TimeStarted < 1) {
				CommonParent.localPosition = Vector3.Lerp(CommonParent.localPosition, new Vector3(0,0,-1.651632f),Time.deltaTime*20);
				yield return new WaitForEndOfFrame();
			}
			
			CanInteract = true;
			
		}
		
		/// <summary>
		/// Does nothing while a slide is running.
		/// </summary>
		public void Close(){
			if(CanInteract){
				PRIDALINPromotion.Instance.DisablePromotionInteraction();
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowAds(true);
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowBannerAd();
				StartCoroutine(AnimateToHide());
			}
		}
		
		public void Action(){
			if(CanInteract){
				// Close runs first, then the URL stored from the last Show is opened.
				Close();
				Debug.Log("Alert yes :" + alertdata.url);
				Application.OpenURL(alertdata.url);
			}
		}
		
		/// <summary>
		/// Timed with realtimeSinceStartup and moving toward y 30; the object is deactivated only
		/// after the one-second slide ends.
		/// </summary>
		IEnumerator AnimateToHide(){
			CanInteract = false;
			float TimeStarted = Time.realtimeSinceStartup;
			
			Vector3 StartPoint = new Vector3(0,0,-1.651632f);
			Vector3 Target = new Vector3(0,30,-1.651632f);
			
			CommonParent.localPosition = StartPoint;
			
			while(Time.realtimeSinceStartup - TimeStarted < 1) {
				CommonParent.localPosition = Vector3.Lerp(CommonParent.localPosition, Target,Time.deltaTime*20);
				yield return new WaitForEndOfFrame();
			}
			
			CanInteract = true;
			gameObject.SetActive(false);
		}
		
		
		public AlertData alertdata;
		public void SetUp(AlertData alertData){
			
			
			// The title reads the alertdata field, which Show assigns before calling SetUp.
			Title.text = alertdata.gameName;
			No.text = alertData.buttonNoText;
			Yes.text = alertData.buttonYesText;
			
			No.name = "PRIDALINStartAlert_No_Btn";
			Yes.name = "PRIDALINStartAlert_Yes_Btn";

            Debug.Log("Alert message : " + alertdata.backGroundMessage);
			// A missing message or one shorter than 4 characters uses the default text. Otherwise
			// every '.' gets a line break after it, so "Fun. Free." becomes "Fun.", " Free." on
			// two lines.
			if(alertData.backGroundMessage == null || alertData.backGroundMessage.Length < 4){
				Message.text = "FREE for Limited Time!!\nDownload Now?";
			}else{
				try{
					Message.text = alertData.backGroundMessage.Replace(".", ".\n");
				}catch{
					Message.text = "FREE for Limited Time!!\nDownload Now?";
				}
			}
			
			try{
				
				Title.color = alertData.headerTextColor; 
				No.color = Yes.color = alertData.buttonTextColor;
				
				// sharedMaterial changes the material asset itself, so every renderer using it
				// takes the colour. If any assignment throws, the fallback sets white text and
				// fixed panel colours, leaving the message colour unchanged.
				TitleRenderer.sharedMaterial.color = alertData.headerColor;
				ButtonRenderer.sharedMaterial.color = alertData.buttonColor;
				MainBGRenderer.sharedMaterial.color = alertData.backGroundColor;
				Message.color = alertData.backGroundTextColor;
			}
			catch(System.Exception ee){
				print(ee.Message + "," + ee.StackTrace);
				
				Title.color = Yes.color = No.color = Color.white;
				
				TitleRenderer.sharedMaterial.color = Color.blue;
				ButtonRenderer.sharedMaterial.color = Color.blue;
				MainBGRenderer.sharedMaterial.color = new Color(220f/255f,1,1,1);
			}
		}
		
		public void Show(AlertData alertData){
			
			try{
				alertdata = alertData;
				SetUp(alertData);
				// The panel is enabled and animated only when promotional input is currently
				// disabled, but ads are hidden either way; any exception turns ads and the banner
				// back on.
				if(PRIDALINPromotion.Instance.IsPromotionalInputDisabled){
		
					PRIDALINPromotion.Instance.EnablePromotionalInteraction(ThisCamera);
					gameObject.SetActive(true);
					StartCoroutine(AnimateToShow());
			}
			PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowAds(false);
			}
			catch(System.Exception ee){
				Debug.Log(ee.Message + "," + ee.StackTrace);
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowAds(true);
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowBannerAd();
				
			}
		}
		
		/// <summary>
		/// Word-wraps a text mesh to TextMaxLength world units by adding one word at a time and
		/// measuring the renderer bounds. A word that makes the text too wide is cut off and
		/// re-added after a line break, so "Get it free" overflowing at "free" becomes "Get it "
		/// then "free" on the next line.
		/// </summary>
		public void SetText(TextMesh txtMesh , float TextMaxLength){
		
			string[] Words = txtMesh.text.Split(' ');
			string FormedText = string.Empty;
			
			for (int i = 0; i < Words.Length; i++) {
				
				string oneWord = Words[i].Trim();
			
				if(i == 0){
					FormedText = Words[0];
					txtMesh.text = FormedText;
				}
	
				if(i > 0){
					FormedText = FormedText + " " + oneWord;
					txtMesh.text = FormedText;
				}
	
				float width = txtMesh.GetComponent<Renderer>().bounds.size.x;

				if(width > TextMaxLength){
					FormedText = FormedText.Substring(0, FormedText.Length - oneWord.Length);
					FormedText = FormedText + "\n" + oneWord;
					txtMesh.text = FormedText;
				}
			}
		}
		
	
			/// <summary>
			/// Skips the first character, uppercases the rest and reads two hex digits each for
			/// red, green and blue; "#FF8000" gives 255/255, 128/255 and 0. "#000" returns black
			/// without parsing.
			/// </summary>
			Color HexToColor(string Hex)
			{	
				Hex = Hex.Substring(1).ToUpper();
				
				if(Hex == "000"){
					return Color.black;
				}

				string R = Hex.Substring(0, 2);
				string G = Hex.Substring(2, 2);
				string B = Hex.Substring(4, 2);
				
				Color FinalColor = Color.white;
				
				FinalColor.r = HexToInt(R) / 255f;
				FinalColor.g = HexToInt(G) / 255f;
				FinalColor.b = HexToInt(B) / 255f;

				return FinalColor;
			}
			
			int HexToInt(string hex)
			{
			    return HexDigitToInt(hex[0]) * 16 + HexDigitToInt(hex[1]);
			}

		int HexDigitToInt(char hexChar)
		{
		    if (char.IsDigit(hexChar))
		    {
		       return int.Parse(hexChar.ToString());
		    }
		    else
		    {
		        // After ToUpper, 'B' (66) gives 66 + 10 - 65 = 11.
		        return hexChar + 10 - 65; //10 because 'A' represents 10 and 65 is the ASCII value of 'A'
		    }
		   
		}
		
	}
}
