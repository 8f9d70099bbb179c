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
