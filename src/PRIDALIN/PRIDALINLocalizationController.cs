using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Keeps the player's language in PlayerPrefs and tells the game when one is chosen. Kept across
	/// scenes.
	/// </summary>
	public class PRIDALINLocalizationController : PRIDALINSingleton<PRIDALINLocalizationController> {
		
		public enum Language { Arabic, Chinese, Dutch, English, French, German, Japanese, Korean, Russian, Spanish }
		
		public event System.Action languageChanged;
		
		void Awake(){
			PRIDALINHandling.MakeChildOfPRIDALIN(transform);
		}
		
		/// <summary>
		/// English until the player picks another.
		/// </summary>
		public static Language GetSelectedLanguage {
			get { return (Language)PlayerPrefs.GetInt("PRIDALINLanguage", (int)Language.English); }
		}
		
		public void SetLanguage(Language language){
			PlayerPrefs.SetInt("PRIDALINLanguage", (int)language);
			PlayerPrefs.Save();
			if(languageChanged != null) languageChanged();
		}
	}
}
