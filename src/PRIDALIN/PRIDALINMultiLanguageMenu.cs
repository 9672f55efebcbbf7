using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The language menu: Show opens it, and each language's button sends SelectLanguage with the
	/// language's name, which sets it and closes the menu. Kept across scenes.
	/// </summary>
	public class PRIDALINMultiLanguageMenu : PRIDALINSingleton<PRIDALINMultiLanguageMenu> {
		
		public GameObject menu;
		
		void Awake(){
			PRIDALINHandling.MakeChildOfPRIDALIN(transform);
		}
		
		public void Show(){
			menu.SetActive(true);
		}
		
		public void SelectLanguage(string language){
			PRIDALINLocalizationController.Instance.SetLanguage((PRIDALINLocalizationController.Language)System.Enum.Parse(typeof(PRIDALINLocalizationController.Language), language));
			menu.SetActive(false);
		}
	}
}
