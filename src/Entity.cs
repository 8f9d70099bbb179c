/*
 * Plain value structs that describe one entity. FEntity carries its transform, flags that say
 * which optional data blocks are present, and its tween slots. Its visual data holds the anchor
 * sprites and an optional GameObject together with that object's initial scale.
 */
using UnityEngine;

/// <summary>
/// As a struct, FEntity is copied on every assignment and every pass by value, so changes made to a
/// copy don't reach the stored entity.
/// </summary>
public struct FEntity
{
    public bool alive;
    public Vector3 position;
    public Vector3 rotation;
    public float scale;
    public float zValue;
    public IEntityLogic logicObject;
    public FVisualData visualData;
    public FPhysicsData simplePhysicsData;
    public FCollisionData collisionData;
    public TouchData touchData;
    public bool hasLogicObject;
    public bool hasSimplePhysicsData;
    public bool hasSimpleCollisionData;
    public bool hasVisualData;
    public bool hasTouchData;
    public FEntityTween[] tweens;
    public int tweenAmount;
}

public struct FEntityAnchorSprite
{
    public int anchorId;
    public SpriteEngine engine;
}

public struct FEntityTween
{
    public int tweenId;
    public TweenProperty property;
}

public struct FVisualData
{
    public float scale;
    public Color color;
    public int anchorCount;
    public FEntityAnchorSprite[] anchorList;
    public bool hasGameObject;
    public float gameObjectInitialScale;
    public GameObject gameObject;
}
