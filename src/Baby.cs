using UnityEngine;

/// <summary>
/// The girl, in the salon and in the dress-up room. Each kind of item is a list of objects on her:
/// putting on item i shows it and hides the others of that kind, and 11, "nothing worn", shows none.
/// </summary>
public class Baby : MonoBehaviour {
	
	public static Animator animator;
	public static new Transform transform;
	public static Material earringMaterial;
	public static Material necklaceMaterial;
	private static Baby instance;
	
	public GameObject[] fullDress = new GameObject[0];
	public GameObject[] top = new GameObject[0];
	public GameObject[] bottom = new GameObject[0];
	public GameObject[] shoes = new GameObject[0];
	public GameObject[] glasses = new GameObject[0];
	public GameObject[] eye = new GameObject[0];
	public GameObject[] hair = new GameObject[0];
	public GameObject[] hairBand = new GameObject[0];
	public GameObject[] necklace = new GameObject[0];
	public GameObject[] earring = new GameObject[0];
	
	/// <summary>
	/// The earrings share one material, and so do the necklaces.
	/// </summary>
	void Awake () {
		instance = this;
		animator = GetComponent<Animator>();
		transform = base.transform;
		if(earring.Length > 0) earringMaterial = earring[0].GetComponent<Renderer>().sharedMaterial;
		if(necklace.Length > 0) necklaceMaterial = necklace[0].GetComponent<Renderer>().sharedMaterial;
	}
	
	static void Show(GameObject[] items, int index){
		for(int i = 0; i < items.Length; i++){
			items[i].SetActive(i == index);
		}
	}
	
	/// <summary>
	/// A dress takes off the top and the bottom.
	/// </summary>
	public static void FullDressOn(int index){
		Show(instance.fullDress, index);
		Show(instance.top, 11);
		Show(instance.bottom, 11);
	}
	
	public static void TopOn(int index){ Show(instance.top, index); }
	public static void bottomOn(int index){ Show(instance.bottom, index); }
	public static void ShoesOn(int index){ Show(instance.shoes, index); }
	public static void GlassesOn(int index){ Show(instance.glasses, index); }
	public static void EyeOn(int index){ Show(instance.eye, index); }
	public static void HairOn(int index){ Show(instance.hair, index); }
	public static void HairBandOn(int index){ Show(instance.hairBand, index); }
	public static void NecklaceOn(int index){ Show(instance.necklace, index); }
	public static void EarringOn(int index){ Show(instance.earring, index); }
	
	/// <summary>
	/// A top without a bottom comes with bottom 0, and takes off the dress; TopBottonOnBottom is the
	/// same from the bottom's side.
	/// </summary>
	public static void TopBottonOnTop(int index){
		Show(instance.fullDress, 11);
		Show(instance.top, index);
		Show(instance.bottom, 0);
	}
	
	public static void TopBottonOnBottom(int index){
		Show(instance.fullDress, 11);
		Show(instance.bottom, index);
		Show(instance.top, 0);
	}
}
