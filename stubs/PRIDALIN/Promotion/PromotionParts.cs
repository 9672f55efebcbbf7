// Stand-ins for parts of the cross-promotion service: its button sound setting, its more button
// and its exit pop-up. They keep what the game hands them and show nothing.
using UnityEngine;

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotionExtraConfig {
		
		public static readonly PRIDALINPromotionExtraConfig Instance = new PRIDALINPromotionExtraConfig();
		public AudioClip buttonSound;
		public float volume;
		
		public void SetConfig(AudioClip clip, float clipVolume){
			buttonSound = clip;
			volume = clipVolume;
		}
	}
	
	public class MoreButtonManager {
		
		public static readonly MoreButtonManager instance = new MoreButtonManager();
		public Renderer moreButton;
		
		public void SetMoreButton(Renderer renderer){
			moreButton = renderer;
		}
	}
	
	// The exit pop-up would come up on Escape at the home view.
	public static class PRIDALINExitPopupInteraction {
		
		public static bool homeView;
		
		public static void HomeViewStarted(){ homeView = true; }
		public static void HomeViewEnded(){ homeView = false; }
	}
}
