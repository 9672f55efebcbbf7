using UnityEngine;

/// <summary>
/// Empty component; it adds no behaviour to its GameObject.
/// </summary>
public class TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
