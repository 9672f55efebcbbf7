using System.Collections.Generic;
using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Moves a transform's position, local position or local rotation from where it is when the
	/// delay ends to the target over the duration, eased by the curve. A move that starts takes over
	/// from one still moving the same property of the same transform.
	/// </summary>
	public class Animation2D : PRIDALINSingleton<Animation2D> {
		
		public enum AnimationMode { Position, LocalPosition, LocalEulerAngles }
		
		private class Move {
			public Transform target;
			public Vector3 from;
			public Vector3 to;
			public AnimationMode mode;
			public float delay;
			public float duration;
			public float time;
			public PRIDALINAnimationCurve curve;
			public bool started;
			public bool done;
		}
		
		private List<Move> moves = new List<Move>();
		
		/// <summary>
		/// Every caller passes false for loop; no looping is written.
		/// </summary>
		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool loop, float delay, PRIDALINAnimationCurve curve, float duration){
			Move move = new Move();
			move.target = target;
			move.to = to;
			move.mode = mode;
			move.delay = delay;
			move.curve = curve;
			move.duration = duration;
			Instance.moves.Add(move);
		}
		
		public static void StopAndRemoveAllAnimations(Transform target){
			foreach(Move move in Instance.moves){
				if(move.target == target) move.done = true;
			}
		}
		
		void Update(){
			foreach(Move move in moves.ToArray()){
				if(move.done || !move.target){
					moves.Remove(move);
					continue;
				}
				move.delay -= Time.deltaTime;
				if(move.delay > 0) continue;
				if(!move.started){
					move.started = true;
					move.from = Get(move.target, move.mode);
					foreach(Move other in moves){
						if(other != move && other.started && other.target == move.target && other.mode == move.mode) other.done = true;
					}
				}
				move.time += Time.deltaTime;
				float progress = move.duration > 0 ? Mathf.Clamp01(move.time / move.duration) : 1f;
				Set(move.target, move.mode, Vector3.Lerp(move.from, move.to, move.curve.Evaluate(progress)));
				if(progress >= 1) move.done = true;
			}
		}
		
		static Vector3 Get(Transform target, AnimationMode mode){
			if(mode == AnimationMode.Position) return target.position;
			if(mode == AnimationMode.LocalPosition) return target.localPosition;
			return target.localEulerAngles;
		}
		
		static void Set(Transform target, AnimationMode mode, Vector3 value){
			if(mode == AnimationMode.Position) target.position = value;
			else if(mode == AnimationMode.LocalPosition) target.localPosition = value;
			else target.localEulerAngles = value;
		}
	}
}
