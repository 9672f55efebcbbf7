using UnityEngine;

/// <summary>
/// The shop screen. Nothing can be bought here, so ClipartPurchased and removeAdsPurchased stay
/// false unless a test sets them. Closing the shop raises shopScreenClose for the screen that
/// opened it.
/// </summary>
public class AdsUIManager : MonoBehaviour {
	
	public static AdsUIManager Instance;
	public static bool ClipartPurchased;
	public static bool removeAdsPurchased;
	public static event System.Action shopScreenClose;
	public GameObject shopScreen;
	
	void Awake () {
		Instance = this;
	}
	
	public void openShopScreen(){
		shopScreen.SetActive(true);
	}
	
	public void closeShopScreen(){
		shopScreen.SetActive(false);
		if(shopScreenClose != null) shopScreenClose();
	}
}
