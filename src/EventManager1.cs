using UnityEngine;

public class EventManager1 : MonoBehaviour {

	
	public delegate void ClickAction();
   	
	public static event ClickAction startEffect;
	public static event ClickAction stopEffect;
	
	void Update(){

		// Right click stops the effect; both throw if no ScaleTeleportScript has been enabled.
		if(PRIDALIN.InputX.GetMouseButtonDown(1)){
			
			ScaleTeleportScript.stopEffect();
		}
		
	}
	
	void OnMouseUpAsButton(){
	
		ScaleTeleportScript.startEffect();
			
	}
	
}
