using UnityEngine;

/// <summary>
/// Scene 0's start: once the objects kept across scenes are set up there, the game goes on to the
/// salon.
/// </summary>
public class StartScene : MonoBehaviour {
	
	void Start () {
		Application.LoadLevel("salon_game");
	}
}
