// Stand-in for the ad network's manager: it shows no ad and calls no server; it logs what the game
// asks for and keeps whether ads may show.
using UnityEngine;

namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager {
		
		public static readonly PRIDALINAdmanager Instance = new PRIDALINAdmanager();
		
		// Ads go only with a purchase, and none is made here: only a test sets this.
		public bool IsAdRemoved;
		
		// As ShowAds last set it.
		public bool adsShown = true;
		
		public void LevelScreenWillLoad(){ Debug.Log("Ads: level screen will load"); }
		public void LevelScreenWillClose(){ Debug.Log("Ads: level screen will close"); }
		public void ShowInterstitial(){ Debug.Log("Ads: interstitial"); }
		public void ShowAds(bool show){ adsShown = show; }
		public void ShowBannerAd(){ Debug.Log("Ads: banner"); }
	}
}
