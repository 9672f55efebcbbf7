using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Instance is the live T: the one in the scene, or else one made on a new object that is kept
	/// across scenes.
	/// </summary>
	public class PRIDALINSingleton<T> : MonoBehaviour where T : MonoBehaviour {
	
		private static T instance;
		
		public static T Instance {
			get {
				if(!instance){
					instance = FindObjectOfType<T>();
				}
				if(!instance){
					GameObject holder = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(holder);
					instance = holder.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}
