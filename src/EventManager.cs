/*
 * Sends this object's transform to the OnClick delegate when its collider is clicked.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {
	
	public delegate void ClickAction(Transform tran);
   	public static ClickAction OnClick ;
	
	void OnMouseUpAsButton(){
	
		OnClick(transform);
			
	}
	
}
