using System.Collections;
using UnityEngine;
using PRIDALIN;

namespace PrileTec.Tools
{
	/// <summary>
	/// Moves a transform along a path of the scene: the child of this object named after the path,
	/// whose children are its points in order. Each stretch between two points takes an equal share
	/// of the time, then onComplete is called. The moves are coroutines of this object, so
	/// StopAllCoroutines stops them.
	/// </summary>
	public class CameraPathAnimator : PRIDALINSingleton<CameraPathAnimator> {
		
		public void Animate(string pathName, Transform target, float duration, System.Action onComplete){
			StartCoroutine(Move(transform.FindChild(pathName), target, duration, onComplete));
		}
		
		IEnumerator Move(Transform path, Transform target, float duration, System.Action onComplete){
			for(float time = 0; time < duration; time += Time.deltaTime){
				target.position = PointAt(path, time / duration);
				yield return 0;
			}
			target.position = PointAt(path, 1f);
			onComplete();
		}
		
		static Vector3 PointAt(Transform path, float progress){
			float stretch = progress * (path.childCount - 1);
			int from = System.Math.Min((int)stretch, path.childCount - 2);
			return Vector3.Lerp(path.GetChild(from).position, path.GetChild(from + 1).position, stretch - from);
		}
	}
}
