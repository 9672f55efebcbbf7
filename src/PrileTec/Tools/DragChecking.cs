using UnityEngine;

namespace PrileTec.Tools
{
	/// <summary>
	/// Tools are dragged in the plane of the screen, so reach is measured in x and y.
	/// </summary>
	public static class DragChecking {
		
		public static bool IsReach(Vector3 position, Vector3 target, float distance){
			return Vector2.Distance(position, target) <= distance;
		}
	}
}
