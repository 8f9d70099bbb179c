/// <summary>
/// Lets a controller drive an object, either by starting and stopping movement or rotation at set
/// speeds, or by setting position and rotation directly.
/// </summary>
public interface IControllable
{
    float movingSpeed { get; set; }
    float rotatingSpeed { get; set; }
    void startMoving(UnityEngine.Vector3 _direction);
    void stopMoving();
    void startRotating(UnityEngine.Vector3 _rotation);
    void stopRotating();
    void setPosition(UnityEngine.Vector3 _position);
    void setRotation(UnityEngine.Vector3 _rotation);
}
