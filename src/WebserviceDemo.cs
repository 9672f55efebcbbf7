/*
 * Connects the More button to the promotion system. Without a PRIDALINPromotion instance, the
 * scene at build index 0 is loaded instead. Otherwise the button renderer is passed on. The button
 * is hidden on enable and shown once promotion allows it, including after its textures finish
 * loading.
 */
using UnityEngine;
using PRIDALIN.Promotion;

public class WebserviceDemo : MonoBehaviour {


	void Start(){
		if(!PRIDALINPromotion.Instance){
			Application.LoadLevel(0);
			return;
		}

		PRIDALINPromotion.Instance.SetMoreBtnRenderer(moreBtnRenderr);

	}
	

	public Renderer moreBtnRenderr;
	

	public GameObject MoreBtn;
	void OnEnable(){
		MoreBtn.SetActive(false);

		if(PRIDALINPromotion.Instance){
			ShowMoreBtn();
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures += ShowMoreBtn;
		}
	}

	void OnDisable(){
		if(PRIDALINPromotion.Instance){
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures -= ShowMoreBtn;
		}
	}

	//Function to show More Btn
	void ShowMoreBtn(){
		if(PRIDALINPromotion.Instance.CanShowMoreBtn())
			MoreBtn.SetActive(true);
	}
}
