using System.Collections.Generic;
using UnityEngine;

public struct T2DSpriteFrame {

	public int x;
	public int y;
	public int width;
	public int height;
	
	public bool flipX;
	public bool flipY;

	public T2DSpriteFrame(int x, int y, int width, int height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
		
		flipX = false;
		flipY = false;
	}
	
	public T2DSpriteFrame(int x, int y, int width, int height, bool flipX, bool flipY) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
		
		this.flipX = flipX;
		this.flipY = flipY;
	}

}

public struct ValvorioSprite {

	public bool alive;
	public bool updateGeometry;
	public bool updateRotations;
	public bool invisible;
	public bool billboard;
		
	public Vector3 globalPos;
	public Vector3 localPos;
	
	public float angle;
	public float inheritedAngle; // When 2d
	public float angleToParent;
	public float distToParent;
	
	public Quaternion rotation;
	public Quaternion inheritedRotation;
	
	public Vector3 relUp;
	public Vector3 relRight;
	
	public float width;
	public float height;
	public float scale;
	public float inheritedScale;
	
	public Color color;
	public T2DSpriteFrame frame;
	public int vertDataId; // Vertex Data Id
	
	// DEPTH SORT
    public float sortValue;
	
	// PARENTS
	public int firstParent;
	public int parent;
	
	// CHILDREN
	public int[] children;
	public int childAmount;
	
	public Quaternion childRotation;
	public Quaternion inheritedChildRotation;
	
	public float childScale;
	public float inheritedChildScale;
	
	public bool p_inheritParentRotation;
	public bool p_inheritParentScale;
	public bool p_inheritParentColor;
	public bool p_inheritParentAlpha;
	
	
	// NEW 2D STUFF
	public float childAngle;
	public float inheritedChildAngle;
	
	// TWEENS
	public SpriteTween[] tweens;
	public int tweenAmount;
	
	public int getScaledWidth() {
		return Mathf.RoundToInt(width * Lantalin.screenScaleFactor);
	}
	
	public int getScaledHeight() {
		return Mathf.RoundToInt(height * Lantalin.screenScaleFactor);
	}

}

/// <summary>
/// Keeps up to max sprites (m_sprites, indexed by sprite id) and draws them as one mesh of quads on
/// its own GameObject, on the given layer, placed in front of the given camera so that one unit of a
/// sprite position is one unit of the 768 units high 2D screen. A child sprite keeps its offset from
/// its parent (localPos) and follows the parent's position, child rotation and child scale; the
/// inherit flags also pass the parent's child rotation, child scale, colour and alpha on to the
/// child's own quad. Tweens run on a Tweener and are applied every update, in the order they were
/// added, until they end.
/// </summary>
public class SpriteEngine {

	public Sprite[] m_sprites;
	public float m_globalScale = 1f;
	public bool m_2dMode;

	int m_maxSprites;
	int m_textureWidth;
	int m_textureHeight;
	bool m_useDynamicMeshResize;
	int m_layer;
	Camera m_camera;
	Material m_material;
	string m_name;
	bool m_destroyed;

	// TWEENS
	Tweener m_tweener;
	Vector3[] m_tweenLastValues; // By tween id, for additivePosition.

	// MESH
	GameObject m_gameObject;
	Mesh m_mesh;
	bool m_meshDirty;
	Color[] m_drawColors; // By sprite id: the colour after inheriting.
	List<int> m_drawList = new List<int>();

	public SpriteEngine(string _materialPath, Camera _camera, int _layer, int _maxSprites, int _textureWidth, int _textureHeight, bool _useDynamicMeshResize, bool _2dMode) {
		m_maxSprites = Mathf.Max(_maxSprites, 0);
		m_textureWidth = Mathf.Max(_textureWidth, 1);
		m_textureHeight = Mathf.Max(_textureHeight, 1);
		m_useDynamicMeshResize = _useDynamicMeshResize;
		m_2dMode = _2dMode;
		m_layer = _layer;
		m_camera = _camera;
		m_name = "SpriteEngine " + _materialPath.Replace('/', '_');
		m_material = Resources.Load(_materialPath, typeof(Material)) as Material;

		m_sprites = new Sprite[m_maxSprites];
		m_drawColors = new Color[m_maxSprites];
		for (int i=0; i<m_maxSprites; i++) {
			m_sprites[i].parent = -1;
			m_sprites[i].firstParent = -1;
			m_sprites[i].vertDataId = -1;
		}

		m_tweener = new Tweener(m_maxSprites);
		m_tweenLastValues = new Vector3[m_maxSprites];

		createGameObject();
		update();
	}

	/// <summary>
	/// Places _transform in front of _camera and scales it so that the 2D screen height
	/// (Screen.height * Lantalin.screenInverseScaleFactor units) fills the camera's view.
	/// </summary>
	public static void placeInFrontOfCamera(Transform _transform, Camera _camera) {
		if (_camera == null) {
			return;
		}
		Transform cameraTransform = _camera.transform;
		float distance = _camera.nearClipPlane + 1f;
		float viewHeight;
		if (_camera.orthographic) {
			viewHeight = _camera.orthographicSize * 2f;
		} else {
			viewHeight = distance * 2f * Mathf.Tan(_camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
		}
		float screenUnits = Screen.height * Lantalin.screenInverseScaleFactor;
		float unitScale = screenUnits > 0 ? viewHeight / screenUnits : 1f;

		_transform.position = cameraTransform.position + cameraTransform.rotation * new Vector3(0, 0, distance);
		_transform.rotation = cameraTransform.rotation;
		_transform.localScale = Vector3.one * unitScale;
	}

	public void setEngineGlobalScale(float _scale) {
		m_globalScale = _scale;
		m_meshDirty = true;
	}

	/// <summary>
	/// Runs the tweens one step, then lays out the sprites and rebuilds the mesh if anything changed.
	/// </summary>
	public void update() {
		if (m_destroyed) {
			return;
		}
		updateTweens();
		if (m_gameObject == null) {
			createGameObject();
		}
		placeInFrontOfCamera(m_gameObject.transform, m_camera);
		if (m_meshDirty) {
			updateHierarchies();
			buildMesh();
			m_meshDirty = false;
		}
	}

	/// <summary>
	/// Removes every sprite and tween.
	/// </summary>
	public void clear() {
		for (int i=0; i<m_maxSprites; i++) {
			if (m_sprites[i].alive) {
				removeTweens(i);
				m_sprites[i].alive = false;
				m_sprites[i].parent = -1;
				m_sprites[i].firstParent = -1;
				m_sprites[i].childAmount = 0;
				m_sprites[i].vertDataId = -1;
			}
		}
		m_meshDirty = true;
	}

	public void destroy() {
		clear();
		if (m_gameObject != null) {
			Object.Destroy(m_gameObject);
		}
		m_gameObject = null;
		m_mesh = null;
		m_destroyed = true;
	}

	/// <summary>
	/// A copy of the engine's GameObject (MeshFilter, MeshRenderer, layer, place) with the mesh as it
	/// stands.
	/// </summary>
	public GameObject cloneAsGameObject() {
		if (m_gameObject == null) {
			createGameObject();
		}
		if (m_meshDirty) {
			updateHierarchies();
			buildMesh();
			m_meshDirty = false;
		}
		return Object.Instantiate(m_gameObject) as GameObject;
	}


	// SPRITES
	public int addSprite(float _x, float _y, float _z, T2DSpriteFrame _frame) {
		int id = getFreeSpriteId();
		if (id < 0) {
			return -1;
		}

		Sprite sprite = new Sprite();
		sprite.alive = true;
		sprite.updateGeometry = true;
		sprite.updateRotations = true;
		sprite.globalPos = new Vector3(_x, _y, _z);
		sprite.localPos = sprite.globalPos;
		sprite.rotation = Quaternion.identity;
		sprite.inheritedRotation = Quaternion.identity;
		sprite.childRotation = Quaternion.identity;
		sprite.inheritedChildRotation = Quaternion.identity;
		sprite.scale = 1f;
		sprite.inheritedScale = 1f;
		sprite.childScale = 1f;
		sprite.inheritedChildScale = 1f;
		sprite.color = Color.white;
		sprite.frame = _frame;
		sprite.width = _frame.width;
		sprite.height = _frame.height;
		sprite.vertDataId = -1;
		sprite.parent = -1;
		sprite.firstParent = -1;
		// Keep the arrays of the slot's earlier sprite.
		sprite.children = m_sprites[id].children;
		sprite.tweens = m_sprites[id].tweens;

		m_sprites[id] = sprite;
		m_meshDirty = true;
		return id;
	}

	/// <summary>
	/// Removes the sprite with its children (and theirs) and their tweens.
	/// </summary>
	public void removeSprite(int _id) {
		if (!isAlive(_id)) {
			return;
		}
		removeAndDeleteAllChildrenFromSprite(_id);
		removeTweens(_id);
		if (m_sprites[_id].parent >= 0) {
			detachChild(m_sprites[_id].parent, _id);
		}
		m_sprites[_id].alive = false;
		m_sprites[_id].parent = -1;
		m_sprites[_id].firstParent = -1;
		m_sprites[_id].vertDataId = -1;
		m_meshDirty = true;
	}

	/// <summary>
	/// Links _child to _parent at its present offset from it.
	/// </summary>
	public void addChildToSprite(int _parent, int _child, bool _inheritRotation, bool _inheritScale, bool _inheritColor, bool _inheritAlpha) {
		if (!isAlive(_parent) || !isAlive(_child) || _parent == _child) {
			return;
		}
		// A sprite can't become a child of its own descendant.
		for (int p=_parent; p>=0; p=m_sprites[p].parent) {
			if (p == _child) {
				return;
			}
		}
		if (m_sprites[_child].parent >= 0) {
			detachChild(m_sprites[_child].parent, _child);
		}

		if (m_sprites[_parent].children == null) {
			m_sprites[_parent].children = new int[4];
		} else if (m_sprites[_parent].childAmount == m_sprites[_parent].children.Length) {
			System.Array.Resize(ref m_sprites[_parent].children, m_sprites[_parent].children.Length * 2);
		}
		m_sprites[_parent].children[m_sprites[_parent].childAmount] = _child;
		m_sprites[_parent].childAmount++;

		Vector3 offset = m_sprites[_child].globalPos - m_sprites[_parent].globalPos;
		m_sprites[_child].parent = _parent;
		m_sprites[_child].firstParent = m_sprites[_parent].parent >= 0 ? m_sprites[_parent].firstParent : _parent;
		m_sprites[_child].localPos = offset;
		m_sprites[_child].distToParent = offset.magnitude;
		m_sprites[_child].angleToParent = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		m_sprites[_child].p_inheritParentRotation = _inheritRotation;
		m_sprites[_child].p_inheritParentScale = _inheritScale;
		m_sprites[_child].p_inheritParentColor = _inheritColor;
		m_sprites[_child].p_inheritParentAlpha = _inheritAlpha;
		m_meshDirty = true;
	}

	public void removeAndDeleteAllChildrenFromSprite(int _id) {
		if (!isAlive(_id)) {
			return;
		}
		while (m_sprites[_id].childAmount > 0) {
			int child = m_sprites[_id].children[m_sprites[_id].childAmount - 1];
			if (isAlive(child)) {
				removeSprite(child);
			} else {
				m_sprites[_id].childAmount--;
			}
		}
	}

	/// <summary>
	/// With _additive the position is added to the sprite's present one. A child keeps the new place
	/// as its offset from its parent.
	/// </summary>
	public void setSpritePosition(int _id, Vector3 _position, bool _additive) {
		if (!isAlive(_id)) {
			return;
		}
		if (_additive) {
			_position += m_sprites[_id].globalPos;
		}
		m_sprites[_id].globalPos = _position;

		int parent = m_sprites[_id].parent;
		if (parent < 0) {
			m_sprites[_id].localPos = _position;
		} else {
			Vector3 offset = Quaternion.Inverse(m_sprites[parent].inheritedChildRotation) * (_position - m_sprites[parent].globalPos);
			float parentScale = m_sprites[parent].inheritedChildScale;
			if (parentScale != 0) {
				m_sprites[_id].localPos = offset / parentScale;
			}
		}
		m_sprites[_id].updateGeometry = true;
		m_meshDirty = true;
	}

	public void setSpriteRotation(int _id, Vector3 _rotation) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].angle = _rotation.z;
		m_sprites[_id].rotation = m_2dMode ? Quaternion.Euler(0, 0, _rotation.z) : Quaternion.Euler(_rotation);
		m_sprites[_id].updateRotations = true;
		m_meshDirty = true;
	}

	/// <summary>
	/// The rotation that the sprite's children are placed with (and inherit).
	/// </summary>
	public void setSpriteChildRotation(int _id, Vector3 _rotation) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].childAngle = _rotation.z;
		m_sprites[_id].childRotation = m_2dMode ? Quaternion.Euler(0, 0, _rotation.z) : Quaternion.Euler(_rotation);
		m_sprites[_id].updateRotations = true;
		m_meshDirty = true;
	}

	public void setSpriteScale(int _id, float _scale) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].scale = _scale;
		m_sprites[_id].updateGeometry = true;
		m_meshDirty = true;
	}

	/// <summary>
	/// The scale that the sprite's children are placed with (and inherit).
	/// </summary>
	public void setSpriteChildScale(int _id, float _scale) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].childScale = _scale;
		m_sprites[_id].updateGeometry = true;
		m_meshDirty = true;
	}

	/// <summary>
	/// Sets the colour with its alpha; with _children every descendant gets it too.
	/// </summary>
	public void setSpriteColor(int _id, Color _color, bool _children) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].color = _color;
		if (_children) {
			for (int i=0; i<m_sprites[_id].childAmount; i++) {
				setSpriteColor(m_sprites[_id].children[i], _color, true);
			}
		}
		m_meshDirty = true;
	}

	public void setSpriteAlpha(int _id, float _alpha) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].color.a = _alpha;
		m_meshDirty = true;
	}

	/// <summary>
	/// A hidden sprite draws no quad; its children stay as they are unless _children.
	/// </summary>
	public void setSpriteVisibility(int _id, bool _visible, bool _children) {
		if (!isAlive(_id)) {
			return;
		}
		m_sprites[_id].invisible = !_visible;
		if (_children) {
			for (int i=0; i<m_sprites[_id].childAmount; i++) {
				setSpriteVisibility(m_sprites[_id].children[i], _visible, true);
			}
		}
		m_meshDirty = true;
	}

	// TWEENS
	public void addTweenToSprite(int _id, TweenProperty _property, TweenStyle _style, Vector3 _from, Vector3 _to, float _duration, float _delay) {
		addTweenToSprite(_id, _property, _style, _from, _to, _duration, _delay, false);
	}

	/// <summary>
	/// With _removeSpriteAfterTween the sprite (and its children) is removed when the tween ends.
	/// </summary>
	public void addTweenToSprite(int _id, TweenProperty _property, TweenStyle _style, Vector3 _from, Vector3 _to, float _duration, float _delay, bool _removeSpriteAfterTween) {
		if (!isAlive(_id)) {
			return;
		}
		int tweenId = m_tweener.addTween(_style, _from, _to, _duration, _delay);
		if (tweenId < 0) {
			return;
		}
		m_tweenLastValues[tweenId] = _from;

		if (m_sprites[_id].tweens == null) {
			m_sprites[_id].tweens = new SpriteTween[4];
		} else if (m_sprites[_id].tweenAmount == m_sprites[_id].tweens.Length) {
			System.Array.Resize(ref m_sprites[_id].tweens, m_sprites[_id].tweens.Length * 2);
		}
		SpriteTween tween = new SpriteTween();
		tween.tweenId = tweenId;
		tween.property = _property;
		tween.removeSpriteAfterTween = _removeSpriteAfterTween;
		m_sprites[_id].tweens[m_sprites[_id].tweenAmount] = tween;
		m_sprites[_id].tweenAmount++;
	}

	/// <summary>
	/// Stops the sprite's tweens where they are.
	/// </summary>
	public void removeTweens(int _id) {
		if (!isAlive(_id)) {
			return;
		}
		for (int i=0; i<m_sprites[_id].tweenAmount; i++) {
			m_tweener.removeTween(m_sprites[_id].tweens[i].tweenId);
		}
		m_sprites[_id].tweenAmount = 0;
	}


	// PRIVATE
	private bool isAlive(int _id) {
		return _id >= 0 && _id < m_maxSprites && m_sprites[_id].alive;
	}

	private int getFreeSpriteId() {
		for (int i=0; i<m_maxSprites; i++) {
			if (!m_sprites[i].alive) {
				return i;
			}
		}
		return -1;
	}

	private void detachChild(int _parent, int _child) {
		int amount = m_sprites[_parent].childAmount;
		for (int i=0; i<amount; i++) {
			if (m_sprites[_parent].children[i] == _child) {
				System.Array.Copy(m_sprites[_parent].children, i + 1, m_sprites[_parent].children, i, amount - i - 1);
				m_sprites[_parent].childAmount--;
				break;
			}
		}
		m_sprites[_child].parent = -1;
		m_sprites[_child].firstParent = -1;
		m_sprites[_child].localPos = m_sprites[_child].globalPos;
	}

	private void createGameObject() {
		m_gameObject = new GameObject(m_name);
		m_gameObject.layer = m_layer;
		MeshFilter meshFilter = m_gameObject.AddComponent<MeshFilter>();
		MeshRenderer meshRenderer = m_gameObject.AddComponent<MeshRenderer>();
		meshRenderer.sharedMaterial = m_material;
		m_mesh = new Mesh();
		m_mesh.name = m_name;
		meshFilter.mesh = m_mesh;
		Object.DontDestroyOnLoad(m_gameObject);
		if (m_camera != null) {
			m_camera.cullingMask |= 1 << m_layer;
		}
		placeInFrontOfCamera(m_gameObject.transform, m_camera);
		m_meshDirty = true;
	}

	/// <summary>
	/// Steps the Tweener and applies each sprite's tweens in the order they were added, so a later
	/// tween of a property wins; ended tweens are applied once more at their end value and dropped.
	/// </summary>
	private void updateTweens() {
		if (m_tweener.m_tweensAlive == 0) {
			return;
		}
		m_tweener.update();
		for (int i=0; i<m_maxSprites; i++) {
			if (!m_sprites[i].alive || m_sprites[i].tweenAmount == 0) {
				continue;
			}
			bool removeAfter = false;
			int kept = 0;
			for (int t=0; t<m_sprites[i].tweenAmount; t++) {
				SpriteTween tween = m_sprites[i].tweens[t];
				applyTween(i, tween, m_tweener.getTweenValue(tween.tweenId));
				if (m_tweener.m_tweens[tween.tweenId].alive) {
					m_sprites[i].tweens[kept] = tween;
					kept++;
				} else if (tween.removeSpriteAfterTween) {
					removeAfter = true;
				}
			}
			m_sprites[i].tweenAmount = kept;
			if (removeAfter) {
				removeSprite(i);
			}
		}
	}

	private void applyTween(int _id, SpriteTween _tween, Vector3 _value) {
		switch (_tween.property) {
			case TweenProperty.position:
				setSpritePosition(_id, _value, false);
				break;
			case TweenProperty.additivePosition:
				// Moves the sprite by the tween's change since the last step.
				setSpritePosition(_id, _value - m_tweenLastValues[_tween.tweenId], true);
				break;
			case TweenProperty.scale:
				setSpriteScale(_id, _value.x);
				break;
			case TweenProperty.child_scale:
				setSpriteChildScale(_id, _value.x);
				break;
			case TweenProperty.child_and_local_scale:
				setSpriteChildScale(_id, _value.x);
				setSpriteScale(_id, _value.x);
				break;
			case TweenProperty.local_rot:
				setSpriteRotation(_id, _value);
				break;
			case TweenProperty.child_rot:
				setSpriteChildRotation(_id, _value);
				break;
			case TweenProperty.child_and_local_rot:
				setSpriteChildRotation(_id, _value);
				setSpriteRotation(_id, _value);
				break;
			case TweenProperty.rgb:
				Color color = m_sprites[_id].color;
				color.r = _value.x;
				color.g = _value.y;
				color.b = _value.z;
				setSpriteColor(_id, color, false);
				break;
			case TweenProperty.alpha:
				setSpriteAlpha(_id, _value.x);
				break;
		}
		m_tweenLastValues[_tween.tweenId] = _value;
	}

	private void updateHierarchies() {
		for (int i=0; i<m_maxSprites; i++) {
			if (m_sprites[i].alive && m_sprites[i].parent < 0) {
				updateHierarchy(i, Color.white);
			}
		}
	}

	/// <summary>
	/// Places the sprite from its parent and works out what it inherits, then does the same for its
	/// children.
	/// </summary>
	private void updateHierarchy(int _id, Color _parentColor) {
		int parent = m_sprites[_id].parent;
		bool inheritRotation = false;
		bool inheritScale = false;
		Color color = m_sprites[_id].color;

		if (parent >= 0) {
			m_sprites[_id].globalPos = m_sprites[parent].globalPos + m_sprites[parent].inheritedChildRotation * (m_sprites[_id].localPos * m_sprites[parent].inheritedChildScale);
			inheritRotation = m_sprites[_id].p_inheritParentRotation;
			inheritScale = m_sprites[_id].p_inheritParentScale;
			if (m_sprites[_id].p_inheritParentColor) {
				color.r *= _parentColor.r;
				color.g *= _parentColor.g;
				color.b *= _parentColor.b;
			}
			if (m_sprites[_id].p_inheritParentAlpha) {
				color.a *= _parentColor.a;
			}
		}

		if (inheritRotation) {
			m_sprites[_id].inheritedAngle = m_sprites[parent].inheritedChildAngle + m_sprites[_id].angle;
			m_sprites[_id].inheritedChildAngle = m_sprites[parent].inheritedChildAngle + m_sprites[_id].childAngle;
			m_sprites[_id].inheritedRotation = m_sprites[parent].inheritedChildRotation * m_sprites[_id].rotation;
			m_sprites[_id].inheritedChildRotation = m_sprites[parent].inheritedChildRotation * m_sprites[_id].childRotation;
		} else {
			m_sprites[_id].inheritedAngle = m_sprites[_id].angle;
			m_sprites[_id].inheritedChildAngle = m_sprites[_id].childAngle;
			m_sprites[_id].inheritedRotation = m_sprites[_id].rotation;
			m_sprites[_id].inheritedChildRotation = m_sprites[_id].childRotation;
		}

		if (inheritScale) {
			m_sprites[_id].inheritedScale = m_sprites[parent].inheritedChildScale * m_sprites[_id].scale;
			m_sprites[_id].inheritedChildScale = m_sprites[parent].inheritedChildScale * m_sprites[_id].childScale;
		} else {
			m_sprites[_id].inheritedScale = m_sprites[_id].scale;
			m_sprites[_id].inheritedChildScale = m_sprites[_id].childScale;
		}

		m_drawColors[_id] = color;
		m_sprites[_id].updateGeometry = false;
		m_sprites[_id].updateRotations = false;

		for (int i=0; i<m_sprites[_id].childAmount; i++) {
			updateHierarchy(m_sprites[_id].children[i], color);
		}
	}

	/// <summary>
	/// One quad (4 vertices, 2 triangles) for each visible sprite, by id. Without dynamic resize
	/// the mesh always holds max quads, the unused ones collapsed to a point.
	/// </summary>
	private void buildMesh() {
		m_drawList.Clear();
		for (int i=0; i<m_maxSprites; i++) {
			m_sprites[i].vertDataId = -1;
			if (m_sprites[i].alive && !m_sprites[i].invisible) {
				m_drawList.Add(i);
			}
		}

		int quads = m_useDynamicMeshResize ? m_drawList.Count : m_maxSprites;
		Vector3[] vertices = new Vector3[quads * 4];
		Vector2[] uv = new Vector2[quads * 4];
		Color[] colors = new Color[quads * 4];
		int[] triangles = new int[quads * 6];

		for (int q=0; q<quads; q++) {
			int v = q * 4;
			triangles[q * 6] = v;
			triangles[q * 6 + 1] = v + 1;
			triangles[q * 6 + 2] = v + 2;
			triangles[q * 6 + 3] = v;
			triangles[q * 6 + 4] = v + 2;
			triangles[q * 6 + 5] = v + 3;
			if (q >= m_drawList.Count) {
				continue;
			}

			int id = m_drawList[q];
			m_sprites[id].vertDataId = v;

			float halfScale = m_sprites[id].inheritedScale * m_globalScale * 0.5f;
			Vector3 right = m_sprites[id].inheritedRotation * new Vector3(m_sprites[id].width * halfScale, 0, 0);
			Vector3 up = m_sprites[id].inheritedRotation * new Vector3(0, m_sprites[id].height * halfScale, 0);
			m_sprites[id].relRight = right;
			m_sprites[id].relUp = up;

			Vector3 pos = m_sprites[id].globalPos;
			vertices[v] = pos - right - up;
			vertices[v + 1] = pos - right + up;
			vertices[v + 2] = pos + right + up;
			vertices[v + 3] = pos + right - up;

			// Frames count from the top left of the texture.
			T2DSpriteFrame frame = m_sprites[id].frame;
			float u0 = (float)frame.x / m_textureWidth;
			float u1 = (float)(frame.x + frame.width) / m_textureWidth;
			float vTop = 1f - (float)frame.y / m_textureHeight;
			float vBottom = 1f - (float)(frame.y + frame.height) / m_textureHeight;
			if (frame.flipX) {
				float swap = u0;
				u0 = u1;
				u1 = swap;
			}
			if (frame.flipY) {
				float swap = vTop;
				vTop = vBottom;
				vBottom = swap;
			}
			uv[v] = new Vector2(u0, vBottom);
			uv[v + 1] = new Vector2(u0, vTop);
			uv[v + 2] = new Vector2(u1, vTop);
			uv[v + 3] = new Vector2(u1, vBottom);

			Color color = m_drawColors[id];
			colors[v] = color;
			colors[v + 1] = color;
			colors[v + 2] = color;
			colors[v + 3] = color;
		}

		// New arrays each time: a clone's mesh may still share the old ones.
		m_mesh.Clear();
		m_mesh.vertices = vertices;
		m_mesh.uv = uv;
		m_mesh.colors = colors;
		m_mesh.triangles = triangles;
		m_mesh.RecalculateBounds();
	}

}
