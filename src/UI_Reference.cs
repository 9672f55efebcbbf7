/*
 * Fills the ten submenu materials with the texture set for a named clothing category.
 * SetSubMenuTexture picks the array and shows the none button only for Earring, Hairband,
 * Necklace, Glass and Shoes. It then fires EventManager.OnClick with that category's button so
 * subscribers such as TeleportScript pulse it, and finally SetTexture copies the textures.
 */
using UnityEngine;
using PRIDALIN;

public class UI_Reference : MonoBehaviour
{	
	public GameObject noneButton;
	/// <summary>
	/// This starts as ten nulls. Afterward it refers to the chosen public array rather than a copy,
	/// because array assignment shares the reference.
	/// </summary>
	private Texture[] tempTexture = new Texture[10];
	
	public Material[] subMenuMaterial;
	
	public Texture[] onePieceTexture ;
	public Texture[] topTexture;
	public Texture[] bottomTexture;
	public Texture[] shoesTexture;
	public Texture[] glassTexture;
	public Texture[] earringTexture;
	public Texture[] eyeTexture;
	public Texture[] necklaceTexture;
	public Texture[] hairBandTexture;
	public Texture[] hairTexture;
	
	public Transform[] button ;

	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetSubMenuTexture(string menuName){
		
		switch(menuName){
			
		case "OnePiece":
			tempTexture = onePieceTexture;
			noneButton.SetActive(false);
			EventManager.OnClick(button[0]);
			break;
			
		case "Top":
			tempTexture = topTexture;
			noneButton.SetActive(false);
			EventManager.OnClick(button[1]);
			break;
			
		case "Bottom":
			tempTexture = bottomTexture;
			noneButton.SetActive(false);
			EventManager.OnClick(button[2]);
			break;
		
		case "Earring":
			tempTexture = earringTexture;
			noneButton.SetActive(true);
			EventManager.OnClick(button[3]);
			break;
			
		case "Eye":
			tempTexture = eyeTexture;
			noneButton.SetActive(false);
			EventManager.OnClick(button[4]);
			break;
			
		case "Hairband":
			tempTexture = hairBandTexture;
			noneButton.SetActive(true);
			EventManager.OnClick(button[5]);
			break;
			
		case "Hair":
			tempTexture = hairTexture;
			noneButton.SetActive(false);
			EventManager.OnClick(button[6]);
			break;
			
		case "Necklace":
			tempTexture = necklaceTexture;
			noneButton.SetActive(true);
			EventManager.OnClick(button[7]);
			break;
			
		case "Glass":
			tempTexture = glassTexture;
			noneButton.SetActive(true);
			EventManager.OnClick(button[8]);
			break;
			
		case "Shoes":
			tempTexture = shoesTexture;
			noneButton.SetActive(true);
			EventManager.OnClick(button[9]);
			break;
			
		// An unknown name keeps the previous array and the previous none-button state, and
		// SetTexture applies them again.
		default:
			break;
		}
		
		SetTexture();
	}
	
	void SetTexture(){
		
		// The count is fixed, so subMenuMaterial and the chosen texture array each need at least
		// ten entries.
		for(int i=0; i<10; ++i){
			subMenuMaterial[i].mainTexture = tempTexture[i];
		}
		
	}	
}
