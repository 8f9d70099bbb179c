/*
 * Shows one letter tile by swapping in a mesh from an indexed array. It picks the highlighted or
 * plain look by shifting the material's texture offset, and stores the chosen state back in
 * higlightAtLoad.
 */
using UnityEngine;

public class Letter : MonoBehaviour {
	public static readonly Vector3 LETTER__LOCAL_SCALE = Vector3.one * 15;

	public int MyLetter;
	public bool higlightAtLoad;
	
	[SerializeField] private Mesh[] int_mesh;
	[SerializeField] private MeshFilter LetterMeshFilter;
	[SerializeField] private Renderer m_Renderer;

	private static readonly Vector2 higlightOffset = Vector3.zero;
	private static readonly Vector2 defaultOffset = new Vector2(.5f, 0);

	void Start () {
		UpdateMyMesh(MyLetter, higlightAtLoad);
	}

	public void UpdateMyMesh(int _letterIndex, bool _isHighlighted){
		MyLetter = _letterIndex;
		// _letterIndex must be a valid index into int_mesh; LetterDictionary yields 0 to 25.
		LetterMeshFilter.mesh = int_mesh[MyLetter];
		setHighlight(_isHighlighted);
	}

	public void setHighlight(bool _isHighlighted){
		if (_isHighlighted) {
			// Highlighted uses offset (0,0); plain shifts the texture by half its width, (0.5,0).
			m_Renderer.material.SetTextureOffset("_MainTex", higlightOffset);
		} else {
			m_Renderer.material.SetTextureOffset("_MainTex", defaultOffset);
		}
		higlightAtLoad = _isHighlighted;
	}
}
