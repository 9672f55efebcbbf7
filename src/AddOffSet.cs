/*
 * Lets the mouse drag this object. On press it stores the offset from the cursor to the object in
 * world space, and each drag frame adds that offset back so the object keeps its grab point.
 */
using UnityEngine;
using PRIDALIN;

public class AddOffSet : MonoBehaviour {
	
	bool isDown ;
	Vector2 offSet;
	
	void Start () {
	
		isDown = false;
	}
	
	void Update () {
	
		if(isDown)
		{
			
		}
		
	}
	
	void OnMouseDown(){
		
		print("down");
		
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(InputX.mousePosition);
		Vector2 pos = transform.position;
		
		offSet = pos - mousePos;
		
	}
	
	void OnMouseDrag(){
		
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(InputX.mousePosition);
		
		// Assigning a Vector2 sets z to 0.
		transform.position = mousePos + offSet;
		
		
		
	}
}
