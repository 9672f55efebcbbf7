/*
 * Moves baked lightmap data onto skinned meshes. In the editor, PrepareForBake gives each child
 * SkinnedMeshRenderer a MeshFilter and MeshRenderer with the same mesh and materials, and hides
 * the skinned renderer. After a bake, AssignToSkinMesh copies each MeshRenderer's lightmap index
 * and scale-offset back to its skinned renderer and records the scale-offsets in configData;
 * DestroyExtra then removes the helpers. At runtime Start reads configData, rescales each mesh's
 * uv2 from its line, and gives every material a shader and the lightmap texture. OnDisable puts
 * back the saved uv2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class AssignMeshFilterLightmapsToSkinMesh : MonoBehaviour {
	
	[HideInInspector]
	public bool  isPreparedForBaking ;
	public Texture2D lighmapTexture;

	/// <summary>
	/// Pairs a mesh with a copy of its uv2 taken before patching, so that Revert can restore the
	/// original coordinates.
	/// </summary>
	public class MeshUv {
		public Mesh mesh;
		public Vector2 [] originalUvs;
		public MeshUv() {
		}
		
		// revert coords.
		public void Revert() {
			mesh.uv2 = originalUvs;
		}
	}
	
	List<MeshUv> patchMesh = new List<MeshUv>();
	
	public string configData;
	/// <summary>
	/// Maps each uv2 point as x*offset.x+offset.z and y*offset.y+offset.w. For example, (0.5, 0.25)
	/// with offset (0.5, 0.5, 0.25, 0) becomes (0.5, 0.125).
	/// </summary>
	private void PatchMesh(
		Mesh mesh,
		Vector4 offset
		) {
		Vector2 [] originalUVs = mesh.uv2;
		
		MeshUv meshUv = new MeshUv();
		meshUv.mesh = mesh;
		// The clone is required because the loop below writes into originalUVs itself; without it,
		// Revert would restore the patched values.
		meshUv.originalUvs = (Vector2 [])originalUVs.Clone();
		patchMesh.Add(meshUv);

		for (int i=0; i<originalUVs.Length; i++) {
			Vector2 uv = originalUVs[i];
 
			uv.x *= offset.x;
			uv.x += offset.z;
 
			uv.y *= offset.y;
			uv.y += offset.w;
 			
			originalUVs[i] = uv;
		}
		
		// This writes to the shared mesh, so every renderer using it sees the patched uv2 until
		// OnDisable reverts it.
		mesh.uv2 = originalUVs;
	}

	private void OnDisable() {
		for (int i=0; i<patchMesh.Count; i++) {
			patchMesh[i].Revert();
		}
	}
	
	private string Vector4ToStr(Vector4 v)
	{
		return v.x + ","+v.y+","+ v.z+","+v.w;
	}
	

	
	/// <summary>
	/// After a five-second wait, line i of configData is paired with the i-th skinned renderer in
	/// hierarchy order; the name column is only logged. If a line is missing or fails to parse, the
	/// exception is caught and that renderer keeps its uv2, but its materials still get the shader
	/// and texture below.
	/// </summary>
	IEnumerator Start () {
		
		yield  return new WaitForSeconds(5);
		
		SkinnedMeshRenderer [] m_skinMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
		
		
		string [] datasplited = configData.Split('\n');
		for (int i=0; i<m_skinMeshRenderers.Length; i++) {
			var renderer = m_skinMeshRenderers[i];
			
			Debug.Log(renderer);
			try {
				string [] parts = datasplited[i].Split(',');
				
				Vector4 offset = new Vector4(
					float.Parse(parts[1], CultureInfo.InvariantCulture),
					float.Parse(parts[2], CultureInfo.InvariantCulture),
					float.Parse(parts[3], CultureInfo.InvariantCulture),
					float.Parse(parts[4], CultureInfo.InvariantCulture)
				);
				
				PatchMesh(renderer.sharedMesh,offset);
				Debug.Log(parts[0]  + "," + renderer.name + "," +  Vector4ToStr(offset));
				
			} catch  {
				Debug.Log("92");
			}

		var materials  = renderer.sharedMaterials;
		var s = Shader.Find("PRIDALIN/CustomLightmapShader");
		Debug.Log("Found shader:" + s);
		// These are shared materials, so the shader change reaches every object that uses them.
		for (int ii = 0; ii < materials.Length; ii++) {
			materials[ii].shader =s;
			materials[ii].SetTexture("_Lightmap",lighmapTexture);
		}
	 
			
		}
 
	}
	
	[HideInInspector]
	public List<SkinBakeDataEnvelop> bakeDatas = new List<SkinBakeDataEnvelop>();
	[HideInInspector]
	public bool isActualRenderers = true;
	
	[System.Serializable]
	public class SkinBakeDataEnvelop {
		public SkinnedMeshRenderer skinMeshRenderer;
		public MeshFilter meshFilter;
		public MeshRenderer meshRenderer;
		
		/// <summary>
		/// Reuses a MeshFilter or MeshRenderer that is already on the object and only adds one when
		/// none exists.
		/// </summary>
		public SkinBakeDataEnvelop(  SkinnedMeshRenderer m_skinMesh) {
			skinMeshRenderer = m_skinMesh;
			meshFilter = m_skinMesh.GetComponent<MeshFilter>();
			if (meshFilter == null) {
				meshFilter = m_skinMesh.gameObject.AddComponent<MeshFilter>();
			}
			meshFilter.sharedMesh = skinMeshRenderer.sharedMesh;
			meshRenderer = m_skinMesh.GetComponent<MeshRenderer>();
			if (meshRenderer == null) {
				meshRenderer = m_skinMesh.gameObject.AddComponent<MeshRenderer>();
			}
			meshRenderer.sharedMaterials = skinMeshRenderer.sharedMaterials;


			HideSkinMesh();
		}
		
		public void HideSkinMesh() {
			skinMeshRenderer.enabled = false;
			meshRenderer.enabled = true;
		}
		
		public void ShowSkinMesh() {
			skinMeshRenderer.enabled = true;
			if (meshRenderer){
				meshRenderer.enabled = false;
			}
		}
		
		public void AssignToSkinMesh() {

			// Only meaningful after a bake has filled the helper MeshRenderer's lightmap values.
			skinMeshRenderer.lightmapIndex = meshRenderer.lightmapIndex;
			skinMeshRenderer.lightmapScaleOffset = meshRenderer.lightmapScaleOffset;
		}
		
		public void DestroyExtra() {
			
			if  (meshFilter != null) {
				// DestroyImmediate is used outside play mode because Destroy is only allowed while
				// playing.
				if (!Application.isPlaying){
					DestroyImmediate(meshFilter );
				} else {
					Destroy(meshFilter );
				}
			}
			
			if (meshRenderer != null) {
				if (!Application.isPlaying){
					DestroyImmediate(meshRenderer);
				} else {
					Destroy(meshRenderer);
				}
			}

			Resources.UnloadUnusedAssets();
		}
		
	}

	public void PrepareForBake() {
		
		// Clears any earlier envelopes first, so repeated calls don't stack helpers or duplicate
		// list entries.
		DestroyExtra();
		SkinnedMeshRenderer [] m_skinMeshRenderers = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		
		for (int i=0; i<m_skinMeshRenderers.Length; i++) {
			SkinBakeDataEnvelop data = new SkinBakeDataEnvelop(m_skinMeshRenderers[i] );
			bakeDatas.Add (data);
		}
		
		isPreparedForBaking = true;
	}
	
	public void HideSkinMesh() {
		for (int i=0; i<bakeDatas.Count; i++) {
			bakeDatas[i].HideSkinMesh();
		}
		isActualRenderers = false;
	}
	
	public void ShowSkinMesh() {
		for (int i=0; i<bakeDatas.Count; i++) {
			bakeDatas[i].ShowSkinMesh();
		}
		isActualRenderers = true;
	}
	
	/// <summary>
	/// Writes one line per envelope as name,x,y,z,w in invariant culture, which matches Start's
	/// parsing whatever the locale. The trailing newline leaves an empty last entry after Split.
	/// </summary>
	public void AssignConfig() {
		configData = "";
		for (int i=0; i<bakeDatas.Count; i++) {
			var data = bakeDatas[i];
			configData+= data.meshRenderer.gameObject.name
				+"," +data.meshRenderer.lightmapScaleOffset.x.ToString(CultureInfo.InvariantCulture)
					+"," +data.meshRenderer.lightmapScaleOffset.y.ToString(CultureInfo.InvariantCulture)
					+"," +data.meshRenderer.lightmapScaleOffset.z.ToString(CultureInfo.InvariantCulture)
					+"," +data.meshRenderer.lightmapScaleOffset.w.ToString(CultureInfo.InvariantCulture) + "\n";
		}
	}
	
	/// <summary>
	/// The config is rebuilt before copying, so configData always follows the current envelope
	/// order.
	/// </summary>
	public void AssignToSkinMesh() {
		AssignConfig();
		for (int i=0; i<bakeDatas.Count; i++) {
			bakeDatas[i].AssignToSkinMesh();
		}
	}
	
	public void DestroyExtra() {
		ShowSkinMesh();
		isPreparedForBaking = false;
		for (int i=0; i<bakeDatas.Count; i++) {
			bakeDatas[i].DestroyExtra();
		}
		
		bakeDatas.Clear();
	}
}
