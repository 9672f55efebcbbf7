using System.Collections.Generic;

namespace PRIDALIN
{
	/// <summary>
	/// The game's texts in each language, in the order of PRIDALINLocalizationController.Language.
	/// </summary>
	public static class PRIDALINLocalizationExtended {
		
		private static Dictionary<string, string[]> table = new Dictionary<string, string[]> {
			{ "Be beautiful, Look Beautiful..!", new string[] {
				"كوني جميلة، وتألقي بجمالك..!",
				"美丽动人，光彩照人..!",
				"Wees mooi, zie er mooi uit..!",
				"Be beautiful, Look Beautiful..!",
				"Sois belle, sois rayonnante..!",
				"Sei schön, sieh schön aus..!",
				"美しく、きれいに見せよう..!",
				"아름답게, 더 아름답게..!",
				"Будь красивой, выгляди красиво..!",
				"¡Sé bella, luce bella..!" } }
		};
		
		/// <summary>
		/// The text in the selected language where the table has it, else the text as it is.
		/// </summary>
		public static string TranslateIfAvailable(string text){
			string[] translations;
			if(!table.TryGetValue(text, out translations)) return text;
			return translations[(int)PRIDALINLocalizationController.GetSelectedLanguage];
		}
	}
}
