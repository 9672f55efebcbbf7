/*
 * Holds an ideal screen value of 2000 for text-mesh scaling.
 */
using UnityEngine;

public class TextMeshPatcherForAllScreens : MonoBehaviour {

	private float IdealScreenWeight = 2000f;

	void Start () {
	}
}
