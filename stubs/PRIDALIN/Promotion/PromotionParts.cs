// Stand-ins for parts of the cross-promotion service: its button sound setting, its more button
// and its exit pop-up. They show nothing.
using UnityEngine;

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotionExtraConfig {
		
		public static readonly PRIDALINPromotionExtraConfig Instance = new PRIDALINPromotionExtraConfig();
		
		public void SetConfig(AudioClip clip, float volume){ }
	}
	
	public class MoreButtonManager {
		
		public static readonly MoreButtonManager instance = new MoreButtonManager();
		
		public void SetMoreButton(Renderer renderer){ }
	}
	
	// The exit pop-up would come up on Escape at the home view.
	public static class PRIDALINExitPopupInteraction {
		
		public static void HomeViewStarted(){ }
		public static void HomeViewEnded(){ }
	}
}
