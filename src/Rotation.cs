using UnityEngine;
using System.Collections;
public class Rotation : MonoBehaviour{

	public float rotateAngle;
	bool  isCorountine;

	void Start () {
		rotateAngle=30;
		isCorountine=true;
	}
	
	// Update is called once per frame
	void Update () {
		if (PRIDALIN.InputX.GetKeyDown(KeyCode.A) && isCorountine) {
			StartCoroutine("startRotate");
		}
		if (PRIDALIN.InputX.GetKeyDown(KeyCode.D)&& isCorountine) {
			StartCoroutine ("startRotateInvers");
		}
	}


	/// <summary>
	/// Turns one degree per frame, so the default rotateAngle of 30 takes 30 frames; isCorountine
	/// ignores A and D until the turn ends.
	/// </summary>
	IEnumerator startRotate(){
		int counter = 0;
		isCorountine = false;
		while (counter < rotateAngle){
			transform.Rotate (0, 1, 0);
			yield return 0;
			counter++;
		}
		isCorountine = true;
	}

	IEnumerator startRotateInvers(){
		int counter = 0;
		isCorountine = false;
		while (counter < rotateAngle){
			transform.Rotate (0, -1, 0);
			yield return 0;
			counter++;
		}
		isCorountine = true;
	}
}
