/*
 * Only exposes an AnimationCurve to the inspector; Start and Update are empty.
 */
using UnityEngine;
 
public class MovementScript196 : MonoBehaviour {
	
	public AnimationCurve move;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
