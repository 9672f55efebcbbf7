// Stand-in for the cross-promotion service and its server: no server is called. At the game's start
// it shows PRIDALINStartAlert with the data of alert.json, beside this file, in place of the
// server's answer; no more-button textures come, so the more button never shows.
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotion : MonoBehaviour {
		
		public static PRIDALINPromotion Instance;
		public event System.Action onLoadedMoreButtonTextures;
		public bool IsPromotionalInputDisabled { get; private set; } = true;
		
		void Awake(){
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		public void AtGameStart(){
			using(Stream data = typeof(PRIDALINPromotion).Assembly.GetManifestResourceStream("alert.json")){
				PRIDALINStartAlert.Instance.Show(JsonSerializer.Deserialize<AlertData>(data, new JsonSerializerOptions { IncludeFields = true }));
			}
		}
		
		public void AtHomeScreen(){ Debug.Log("Promotion: home screen"); }
		public void SetMoreBtnRenderer(Renderer renderer){ }
		public bool CanShowMoreBtn(){ return false; }
		public void EnablePromotionalInteraction(Camera camera){ IsPromotionalInputDisabled = false; }
		public void DisablePromotionInteraction(){ IsPromotionalInputDisabled = true; }
	}
}
