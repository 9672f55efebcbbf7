using UnityEngine;

public class Test123 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// g must not be null, since its name is read directly.
	/// </summary>
	public void PrintGameObject(GameObject g){
		print (g.name);
	}

	public void printTest(string testText){
		print (testText);
	}
}
