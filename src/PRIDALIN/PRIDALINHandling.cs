using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Holds the PRIDALIN objects under one root that is kept across scenes.
	/// </summary>
	public static class PRIDALINHandling {
		
		private static GameObject root;
		
		public static void MakeChildOfPRIDALIN(Transform child){
			if(!root){
				root = new GameObject("PRIDALIN");
				Object.DontDestroyOnLoad(root);
			}
			child.parent = root.transform;
		}
	}
}
