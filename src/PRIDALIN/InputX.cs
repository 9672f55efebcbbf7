using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Input the game can switch off: while enabled is false no press or release is reported.
	/// </summary>
	public static class InputX {
		
		public static bool enabled = true;
		
		public static Vector3 mousePosition {
			get { return Input.mousePosition; }
		}
		
		public static bool GetKeyDown(KeyCode key){
			return enabled && Input.GetKeyDown(key);
		}
		
		public static bool GetKeyUp(KeyCode key){
			return enabled && Input.GetKeyUp(key);
		}
		
		public static bool GetMouseButtonDown(int button){
			return enabled && Input.GetMouseButtonDown(button);
		}
	}
}
