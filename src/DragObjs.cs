/*
 * Registers objects with the PRIDALIN 2D drag helper and makes each drag temporary. When a drag
 * starts, the object's position is stored and its only child, if it has exactly one, is shown.
 * When the drag ends, the object snaps back to that position and the child is hidden.
 */
using UnityEngine;
using PRIDALIN;

public class DragObjs : MonoBehaviour {

	public GameObject[] draggables;
	public Camera fromCamera;
	public Vector3 startPos;
	public bool dragStarted = false;
	
	void Start() {
		// Drags follow the pointer through fromCamera with offset (1,1,-1), smoothed at lerp speed
		// 30; clearing the list first leaves only these draggables registered.
		PRIDALINDrag2DConfig config = PRIDALINDrag2DConfig.GetDefaultConfig();
		config.camera = fromCamera;
		config.offset = new Vector3(1,1,-1);
		config.smoothLerp = true;
		config.lerpSpeed = 30;
		PRIDALINDrag2D.Instance.SetConfig(config);
		PRIDALINDrag2D.Instance.ClearDraggableList();
		
		for(int i = 0; i < draggables.Length; i++) {
			PRIDALINDrag2D.Instance.AddToDraggable(draggables[i]);
		}
	}
	
	void OnEnable() {
		PRIDALINDrag2D.Instance.onDragStarted += OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded += OnDragEnded;
	}
	
	void OnDisable() {
		PRIDALINDrag2D.Instance.onDragStarted -= OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded -= OnDragEnded;
	}
	
	void OnDragStarted(GameObject o) {
		dragStarted = true;
		startPos = o.transform.position;
		if(o.transform.childCount == 1) {
			o.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	void OnDragEnded(GameObject o) {
		dragStarted = false;
		o.transform.position = startPos;
		if(o.transform.childCount == 1) {
			o.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	void Update() {
	
	}
}
