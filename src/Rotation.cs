using UnityEngine;
using System.Collections;
public class Rotation : MonoBehaviour{

	public float rotateAngle;
	bool  canRotate;

	void Start () {
		rotateAngle=30;
		canRotate=true;
	}
	
	// Update is called once per frame
	void Update () {
		if (PRIDALIN.InputX.GetKeyDown(KeyCode.A) && canRotate) {
			StartCoroutine("startRotate");
		}
		if (PRIDALIN.InputX.GetKeyDown(KeyCode.D)&& canRotate) {
			StartCoroutine ("startRotateInvers");
		}
	}


	/// <summary>
	/// Turns one degree per frame, so the default rotateAngle of 30 takes 30 frames; A and D are
	/// ignored while canRotate is false, until the turn ends.
	/// </summary>
	IEnumerator startRotate(){
		int counter = 0;
		canRotate = false;
		while (counter < rotateAngle){
			transform.Rotate (0, 1, 0);
			yield return 0;
			counter++;
		}
		canRotate = true;
	}

	IEnumerator startRotateInvers(){
		int counter = 0;
		canRotate = false;
		while (counter < rotateAngle){
			transform.Rotate (0, -1, 0);
			yield return 0;
			counter++;
		}
		canRotate = true;
	}
}
