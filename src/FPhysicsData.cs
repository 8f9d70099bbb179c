/*
 * Per-entity physics values: weight, damping, velocity, a gravity flag and a sort value.
 */
using UnityEngine;

public struct FPhysicsData
{
    public float weight;
    public float dampValue;
    public Vector3 velocity;
    public bool affectedByGravity;
    public float sortVal;
}
