using UnityEngine;

namespace PRIDALIN.Promotion
{
	/// <summary>
	/// What PRIDALINStartAlert shows for a promoted game.
	/// </summary>
	[System.Serializable]
	public class AlertData {
		
		public string url;
		public string gameName;
		public string buttonNoText;
		public string buttonYesText;
		public string backGroundMessage;
		public Color headerTextColor;
		public Color buttonTextColor;
		public Color headerColor;
		public Color buttonColor;
		public Color backGroundColor;
		public Color backGroundTextColor;
	}
	
	/// <summary>
	/// The promoted game an alert stands for; the alert only holds it.
	/// </summary>
	[System.Serializable]
	public class PRIDALINPromotionElement {
	}
}
