using UnityEngine;

/// <summary>
/// methods used elsewhere in raid
/// </summary>
public static class RaidTools {

    /// <summary>
    /// Gets the random rotation in z x plane. Because rotation.Random = randomness in all axis RaidTools.getRandomRotationInZXPlane gives us a random z,x rotation.
    /// </summary>
    /// <returns>The random rotation in ZX plane.</returns>
    public static Quaternion getRandomRotationInZXPlane() {
        Quaternion randomRotation = Random.rotation;
        
        Vector3 angle = randomRotation.eulerAngles;

        angle.z = 0;
        angle.x = 0;
        
        return Quaternion.Euler(angle);
    }

    /// <summary>
    /// Gets the rotation to target point in ZX plane.
    /// Returns a rotation that can be assigned to transform that points an object towards a target in the zx plane.
    /// y-axis is not part of the equation which means position height does not affect rotation. This method ignores slope. 
    /// </summary>
    /// <returns>The rotation to target point in ZX plane.</returns>
    /// <param name="_fromPosition">From this point.</param>
    /// <param name="_targetPoint">To this point</param>
    public static Quaternion getRotationToTargetPointInZXPlane(Vector3 _fromPosition,Vector3 _targetPoint){
        Vector3 _relativePos = _targetPoint - _fromPosition;
        _relativePos.y = 0;

        return Quaternion.LookRotation(_relativePos);
    }

    public static T[] shuffleArray<T>(T[] array)
    {
        for (int i = array.Length; i > 1; i--)
        {
            // Pick random element to swap.
            int j = Random.Range(0, i); // 0 <= j <= i-1
            // Swap.
            T tmp = array[j];
            array[j] = array[i - 1];
            array[i - 1] = tmp;
        }
        return array;
    }

}
