/*
 * Pins this object to an edge of uiCam's viewport, 5 units deep, chosen by tag. MenuItem goes to
 * right-middle, Back to top-left and rightUp to top-right; other tags stay put.
 */
using UnityEngine;

public class Reposition : MonoBehaviour {
	
	public Camera uiCam;
	
	
	string gameObjectTag;
	
	void Start () {
	
		gameObjectTag = gameObject.tag;
		if( gameObjectTag.Equals("MenuItem") ){
			Invoke("rePos",0.01f);
		}else if( gameObjectTag.Equals("Back") ){
			Invoke("setBack",0.01f);
		}else if( gameObjectTag.Equals("rightUp") ){
			Invoke("rightUp",0.01f);
		}
		
	}
	
	void setBack (){
		transform.position = uiCam.ViewportToWorldPoint( new Vector3(0,1.0f,5) );	
	}
	
	void rePos(){
		transform.position = uiCam.ViewportToWorldPoint( new Vector3(1.0f,0.5f,5) );
	}
	
	void rightUp(){
		
		transform.position = uiCam.ViewportToWorldPoint( new Vector3(1.0f, 1.0f, 5) );
	}
	
	
}
