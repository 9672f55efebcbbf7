/*
 * Pulses this object's scale on request and restores it when stopped. OnEnable points the static
 * startEffect and stopEffect delegates at this instance, so the most recently enabled instance
 * receives them. Clicking it resets the baby controller and clears the back button's _Effect
 * value.
 */
using UnityEngine;
using System.Collections;

public class ScaleTeleportScript : MonoBehaviour {

	
	public delegate void ClickAction();
   	
	public static ClickAction startEffect;
	public static ClickAction stopEffect;
	
	void Awake() {
		scale = transform.localScale;
	}
	
	void OnEnable() {
		startEffect = Scaling;
		stopEffect = StopScaling;
	}
	
	void OnMouseUpAsButton(){
			BabyController.reSet();
			BabyController.reSetMenu();
			BabyController.Instance.backBtn.GetComponent<Renderer>().material.SetFloat("_Effect",0);
		
	}
	
	Vector3 scale;
	
	bool isCoroutine ;
	
	public void Scaling(){
		
		// The guard stops a second call from capturing an already enlarged scale.
		if(!isCoroutine)
		{
			scale = transform.localScale;
			StartCoroutine("Scaling_Coroutine");
		}
	}
	
	IEnumerator Scaling_Coroutine(){
		
		isCoroutine = true;
		
		float time = 0;
		float speed = 1;
		// PingPong(time, 0.3) adds 0 to 0.3 to every axis, rising for 0.3 s and then falling for
		// 0.3 s.
		float s = 0.3f;
		while(true){
			transform.localScale = new Vector3( Mathf.PingPong(time*speed, s)+scale.x, 
				Mathf.PingPong(time*speed, s)+scale.y, Mathf.PingPong(time*speed, s)+scale.z );
			
			time += Time.deltaTime;
			yield return 0;
		}		
	}
	
	public void StopScaling(){
		
		isCoroutine = false;
		transform.localScale = scale;
		BabyController.Instance.backBtn.GetComponent<Renderer>().material.SetFloat("_Effect",0);
		StopCoroutine("Scaling_Coroutine");
	}

}
