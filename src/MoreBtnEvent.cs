/*
 * Reacts to a completed click on this object's collider by checking InputX.enabled.
 */
using UnityEngine;

public class MoreBtnEvent : MonoBehaviour {


	void OnMouseUpAsButton () {
		if(PRIDALIN.InputX.enabled){
		}
	}
}
