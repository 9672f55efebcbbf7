using UnityEngine;

/// <summary>
/// Lays the clipart items round CenterPoint as its children, 36 degrees apart for ten: item 0 marks
/// the front slot where the scene placed it, and each next item follows it, so turning CenterPoint
/// by 36 degrees brings the next item to that slot.
/// </summary>
public class Arrange : MonoBehaviour {
	
	public static Arrange Instance;
	public Transform CenterPoint;
	public Transform[] ObjectThatWeHaveToArrange = new Transform[10];
	
	void Awake () {
		Instance = this;
		Transform first = ObjectThatWeHaveToArrange[0];
		first.parent = CenterPoint;
		float step = 360f / ObjectThatWeHaveToArrange.Length;
		for(int i = 1; i < ObjectThatWeHaveToArrange.Length; i++){
			ObjectThatWeHaveToArrange[i].parent = CenterPoint;
			ObjectThatWeHaveToArrange[i].localPosition = Quaternion.Euler(0, -step * i, 0) * first.localPosition;
		}
	}
}
