using System.Collections.Generic;
using UnityEngine;

namespace PRIDALIN
{
	public class PRIDALINDrag2DConfig {
		
		public Camera camera;
		public Vector3 offset;
		public bool smoothLerp;
		public float lerpSpeed;
		
		public static PRIDALINDrag2DConfig GetDefaultConfig(){
			PRIDALINDrag2DConfig config = new PRIDALINDrag2DConfig();
			config.camera = Camera.main;
			config.lerpSpeed = 10f;
			return config;
		}
	}
	
	/// <summary>
	/// A press on a registered object that is active, with its collider enabled, and within
	/// PickRadius pixels of the pointer as config.camera sees it, starts dragging it. While the
	/// button is held it follows the pointer at its own depth plus config.offset, eased at lerpSpeed
	/// when smoothLerp; the release ends the drag.
	/// </summary>
	public class PRIDALINDrag2D : PRIDALINSingleton<PRIDALINDrag2D> {
		
		const float PickRadius = 60f;
		
		public event System.Action<GameObject> onDragStarted;
		public event System.Action<GameObject> onDragEnded;
		
		private PRIDALINDrag2DConfig config = PRIDALINDrag2DConfig.GetDefaultConfig();
		private List<GameObject> draggables = new List<GameObject>();
		private GameObject dragged;
		private float depth;
		
		public void SetConfig(PRIDALINDrag2DConfig newConfig){
			config = newConfig;
		}
		
		public void ClearDraggableList(){
			draggables.Clear();
		}
		
		public void AddToDraggable(GameObject draggable){
			draggables.Add(draggable);
		}
		
		/// <summary>
		/// Ends the drag now; onDragEnded is raised before this returns.
		/// </summary>
		public void ForceRemoveDragged(){
			if(dragged){
				GameObject ended = dragged;
				dragged = null;
				if(onDragEnded != null) onDragEnded(ended);
			}
		}
		
		void Update(){
			if(!dragged){
				if(InputX.GetMouseButtonDown(0)) Pick();
			}
			else if(!Input.GetMouseButton(0)){
				ForceRemoveDragged();
			}
			else{
				Vector3 pointer = InputX.mousePosition;
				Vector3 target = config.camera.ScreenToWorldPoint(new Vector3(pointer.x, pointer.y, depth)) + config.offset;
				dragged.transform.position = config.smoothLerp ? Vector3.Lerp(dragged.transform.position, target, config.lerpSpeed * Time.deltaTime) : target;
			}
		}
		
		void Pick(){
			float nearest = PickRadius;
			foreach(GameObject draggable in draggables){
				Collider collider = draggable.GetComponent<Collider>();
				if(!draggable.activeInHierarchy || !collider || !collider.enabled) continue;
				Vector3 screen = config.camera.WorldToScreenPoint(draggable.transform.position);
				float distance = Vector2.Distance(screen, InputX.mousePosition);
				if(distance <= nearest){
					nearest = distance;
					dragged = draggable;
					depth = screen.z;
				}
			}
			if(dragged && onDragStarted != null) onDragStarted(dragged);
		}
	}
}
