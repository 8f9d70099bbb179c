/*
 * Collision data for an entity: circular zones with local and rotated offsets, a bounding radius,
 * response and type settings, an integer mask and an optional mesh collider. FCollision reports a
 * single contact, giving its position, normal, the other entity's id and the impulse.
 */
using UnityEngine;

public struct FCollisionData
{
    public int collisionZoneCount;
    public FCollisionZone[] collisionZones;
    public float bbRad;

    public CollisionResponse collisionResponse;
    public ColType collisionType;

    public int collisionMask;
    
    public MeshCollider meshCollider;
}

public struct FCollisionZone
{
    public Vector3 localPos;
    public Vector3 rotatedLocalPos;
    public float radius;
}


public enum ColType
{
    basic,
    environment
}

public enum CollisionResponse
{
    full,
    sensor,
    disabled,
    immovable
}

public struct FCollision
{
    public Vector3 position; // The place of collision
    public Vector3 normal; // The collision normal
    public int collidedWithId; // Reference to the entity which collided with
    public float impulse; // Force of the collision
}
