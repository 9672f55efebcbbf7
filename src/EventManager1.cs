using UnityEngine;

public class EventManager1 : MonoBehaviour {

	
	public delegate void ClickAction();
   	
	public static event ClickAction startEffect;
	public static event ClickAction stopEffect;
	
	void Update(){

		// Right click stops the effect; both events throw if nothing has subscribed.
		if(PRIDALIN.InputX.GetMouseButtonDown(1)){
			
			stopEffect();
		}
		
	}
	
	void OnMouseUpAsButton(){
	
		startEffect();
			
	}
	
}
