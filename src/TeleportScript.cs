/*
 * Pulses the scale of whichever transform EventManager.OnClick reports, and restores the previous
 * target's scale first.
 */
using UnityEngine;
using System.Collections;

public class TeleportScript : MonoBehaviour {

	
	public float targetScale;
	[Range (0,1)]
	public float speed;
	
	static Transform t;
	Vector3 scale;
	
	void OnEnable(){
		
		EventManager.OnClick += changeTransform;
	}
	
	void OnDisable(){
		
		EventManager.OnClick -= changeTransform;
	}
	
	public void changeTransform(Transform tran){
		
		// Stopping first keeps a single pulse running, and the old target gets its saved scale
		// back.
		StopCoroutine("Teleport_Coroutine");
		if(t) t.localScale = scale;
		t = tran;
		scale = tran.localScale;
		StartCoroutine("Teleport_Coroutine");
		
	}
	
	
	IEnumerator Teleport_Coroutine(){
		
		float time = 0;
		// s is the growth range. For example, targetScale 1.2 on a base x of 1.0 gives 0.2, so at
		// speed 0.5 each axis rises 0.2 over 0.4 s and then falls back.
		float s = targetScale - scale.x;
		
		while(true){
			
			t.localScale = new Vector3( Mathf.PingPong(time*speed, s)+scale.x, 
				Mathf.PingPong(time*speed, s)+scale.y, Mathf.PingPong(time*speed, s)+scale.z );
			
			time += Time.deltaTime;
			yield return 0;
		}
		
		
	}
}
