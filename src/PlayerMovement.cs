/*
 * Moves a CharacterController in camera-relative directions with smoothed speed and turning. The
 * public methods only set targets: targetMovement, targetRotation and impactTargetMovement. Each
 * FixedUpdate eases the current values toward those targets using friction. Each Update applies
 * the rotation step, moves the controller by the eased velocity times deltaTime, and snaps the
 * height back into a band. canMove and canRotate are switched by callers and by Frenzy events, and
 * they gate both update loops.
 */
using UnityEngine;
using System;

public class PlayerMovement : MonoBehaviour
{
    #region Delegates & Events
    public event Action startMovingEvent;
    public event Action stopMovingEvent;
    #endregion

    #region Constants & Private Members
    /// <summary>
    /// Adds this fraction of the remaining angle to the rotation step on each fixed step.
    /// </summary>
    private const float m_rotateDiffMultiplier = 0.07f;

    [SerializeField]
    private float movingSpeed;
    private float speedMultiplier = 1f;
    private bool isSpeedMultiplied;
    private bool isPaused;
    private PlayerSpeed speedController;
    private CharacterController characterController;
    private Vector3 speedMultipliedMovement = Vector3.zero;
    private Quaternion targetRotation = Quaternion.identity;
    private float angleChange;
    #endregion

    #region Public Members
    public bool canMove = true;
    public bool canRotate = true;
    #endregion

    #region Private Member cache
    // cached member for faster performance
    private Transform m_transform;
    private Vector3 movement = Vector3.zero;
    private Vector3 targetMovement = Vector3.zero;
    private Vector3 totalMovement = Vector3.zero;
    private Vector3 speedMultipliedTotalMovement = Vector3.zero;
    #endregion

    #region Impact member cache
    private Vector3 impactTargetMovement = Vector3.zero;
    private Vector3 impactMovement = Vector3.zero;
    #endregion

    #region Private Members
    // if you want to increase the momentum of sliding after an stop
    private float friction = 0.8f;
    private Vector3 direction = Vector3.zero;
    #endregion

    float defaultSpeed = 13f;
    /// <summary>
    /// Overwritten in Awake with the yaw of the camera point.
    /// </summary>
    float cameraRotation = 315f;
    GameObject moveTrail;

    #region public generated properties
    public bool isMoving { get; private set; }

    public bool isRotating { get; private set; }
    #endregion
    
    #region MonoBehaviour API
    void Awake()
    {
        // on this axis, 315 for isometric camera, 45 for top-down camera
        // get player rotation from player camera point to match with player orientation
        GameObject cameraPoint = GameObject.Find("-CameraPointPlayer");
        // An object named "-CameraPointPlayer" must exist, because GameObject.Find returns null
        // when it does not and this line would then throw.
        cameraRotation = cameraPoint.transform.rotation.eulerAngles.y;

        m_transform = transform;

        // Lower tiers use less friction, so speed and turning settle with less carried-over
        // momentum.
        if (TheDevice.performanceTier <= 2)
        {
            friction = 0.6f;
        }

        if (SaveManager.loadValueBool("wsm"))
        {
            moveTrail = ResourcesHelper.LoadAndInstantiate("SpeedEmiter", transform.position, Quaternion.identity);
            moveTrail.transform.parent = transform;
            moveTrail.transform.localPosition = Vector3.zero;
        }

        speedController = GetComponent<PlayerSpeed>();
        // Removing the handler before adding it means the same handler is never subscribed twice.
        speedController.movementSpeedChange -= setSpeedMultiplier;
        speedController.movementSpeedChange += setSpeedMultiplier;

        Frenzy.FrenzyStarted -= OnFrenzyStart;
        Frenzy.FrenzyStarted += OnFrenzyStart;

        Frenzy.FrenzyEnded -= OnFrenzyEnd;
        Frenzy.FrenzyEnded += OnFrenzyEnd;

        characterController = this.gameObject.GetComponent<CharacterController>();

        refreshRotation();
    }

    void Update()
    {
        if (isPaused)
        {
            return;
        }

        // RotateTowards turns by at most angleChange degrees per frame; steps of 0.01 or less are
        // skipped.
        if (canRotate && angleChange > 0.01f)
        {
            m_transform.rotation = Quaternion.RotateTowards(m_transform.rotation, targetRotation, angleChange);
        }

        // When movement is locked, both the move and the height snap are skipped, and FixedUpdate
        // also freezes the velocity, so motion resumes from the stored value.
        if (!canMove)
        {
            return;
        }

        totalMovement = movement + impactMovement ;
        speedMultipliedMovement = speedMultiplier * targetMovement;
        speedMultipliedTotalMovement = speedMultipliedMovement + impactMovement;

        // This branch uses targetMovement without smoothing, scaled by speedMultiplier.
        if (isSpeedMultiplied)
        {
            characterController.Move(Time.deltaTime * speedMultipliedTotalMovement);
        }
        else
        {
            characterController.Move(Time.deltaTime * totalMovement);
        }

        // make it keep the player on the ground
        if ( m_transform.position.y < 0.001f || m_transform.position.y > 0.2f)
        {
            Vector3 TotalPos = m_transform.position;
            TotalPos.y = .1f;
            m_transform.position = TotalPos;
        }
    }

    void FixedUpdate()
    {
        if (isPaused)
        {
            return;
        }

        if (canRotate)
        {
            float angleDiff = Quaternion.Angle(targetRotation, m_transform.rotation);
           angleChange *= friction;
           // The step becomes angleChange*friction + 0.07*gap. With friction 0.8 and a 90° gap
           // from rest, the first step is 6.3°, and the next is 5.04° plus 0.07 of whatever gap
           // remains.
           angleChange += angleDiff * m_rotateDiffMultiplier;
        }
        if (!canMove)
        {
            return;
        }

        Vector3 impactDiff = impactTargetMovement - impactMovement;
        impactMovement *= friction;
        // This works out to impactMovement = target − (1−friction)*impactMovement. With a target
        // of 10 and friction 0.8, impactMovement goes 0 → 10 while the target decays to 9, then 9
        // − 2 = 7.
        impactMovement += impactDiff;
        impactTargetMovement *= 0.9f;

        Vector3 diff = targetMovement - movement;

        movement *= friction;
        // This is the same blend as the impact one, so movement settles at
        // targetMovement/(2−friction). For a speed of 13 and friction 0.8 it goes 13, 10.4, 10.92
        // and settles near 10.83.
        movement += diff;
    }
    
    void OnDestroy()
    {
        speedController.movementSpeedChange -= setSpeedMultiplier;

        Frenzy.FrenzyStarted -= OnFrenzyStart;
        Frenzy.FrenzyEnded -= OnFrenzyEnd;
    }
    #endregion

    #region Speed Methods
    /// <summary>
    /// For example, a multiplier of 1.5 gives 13 × 1.5 = 19.5. The new speed only takes effect on
    /// the next startMoving, because targetMovement has already been computed.
    /// </summary>
    private void setSpeedMultiplier(float _multiplier)
    {
        movingSpeed = defaultSpeed * _multiplier;
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// isMoving is set and startMovingEvent fires even when movement is locked. The input is
    /// rotated by the camera yaw around the up axis, so input directions line up with the camera
    /// view.
    /// </summary>
    public void startMoving(Vector3 _direction)
    {
        isMoving = true;

        if (startMovingEvent != null)
        {
            startMovingEvent();
        }

        if (!canMove)
        {
            return;
        }

        // with cameraRotation on y axis, for moving on y = y ; on z = x; on x = z;
        direction = Quaternion.AngleAxis(cameraRotation, Vector3.up) * _direction;

        targetMovement = (movingSpeed * direction);
    }

    /// <summary>
    /// Does nothing if the player is not moving, so stopMovingEvent fires only on the change from
    /// moving to stopped. Zeroing the target lets FixedUpdate slide the velocity down rather than
    /// halting it.
    /// </summary>
    public void stopMoving()
    {
        if (!isMoving)
        {
            return;
        }

        if (stopMovingEvent != null)
        {
            stopMovingEvent();
        }

        isMoving = false;

        targetMovement = Vector3.zero;

    }

    public void startRotating(Vector3 _rotation)
    {
        isRotating = true;
    }

    public void stopRotating()
    {
        isRotating = false;
    }

    public void setPosition(Vector3 _position)
    {
        m_transform.position = _position;
    }

    public void setRotationImmediately(Vector3 _rotation)
    {
        // Writes both the transform and the target, so Update does not turn the player back toward
        // an old target.
        Quaternion newRotation = Quaternion.Euler(_rotation) *  Quaternion.AngleAxis(cameraRotation, Vector3.up);
        
        m_transform.rotation = newRotation;
        targetRotation = newRotation;
    }

    public void setRotation(Vector3 _rotation)
    {
        // Only the target is set; Update and FixedUpdate then turn the player toward it gradually.
        targetRotation = Quaternion.Euler(_rotation) * Quaternion.AngleAxis(cameraRotation, Vector3.up);
    }

    public void lookAt(Vector3 _targetPosition)
    {
        lookAt(_targetPosition, 0f);
    }

    public void lookAt(Vector3 _targetPosition, float _correction)
    {
        Vector3 relativePos = _targetPosition - m_transform.position;
        relativePos.y = 0; // keep the player upright

        Quaternion newRotation = Quaternion.LookRotation(relativePos);
        // Adds −90° plus the correction to the yaw of the flattened direction toward the target.
        newRotation.eulerAngles += new Vector3(0, -90 + _correction, 0);

        targetRotation = newRotation;
    }

    public void lookImmediatelyAt(Vector3 _targetPosition)
    {
        lookImmediatelyAt(_targetPosition, 0f);
    }

    public void lookImmediatelyAt(Vector3 _targetPosition, float _correction)
    {
        Vector3 relativePos = _targetPosition - m_transform.position;
        relativePos.y = 0; // keep the player upright

        Quaternion newRotation = Quaternion.LookRotation(relativePos);
        newRotation.eulerAngles += new Vector3(0, -90 + _correction, 0);

        m_transform.rotation = newRotation;
        targetRotation = newRotation;
    }

    public void refreshRotation()
    {
        // Resyncs the target to the current facing, so no leftover turn is applied.
        targetRotation = this.transform.rotation;
    }

    public bool isRotationCompleteEnough()
    {
        float angleDiff = Quaternion.Angle(m_transform.rotation, targetRotation);

        // True when the facing is within 2° of the target.
        return (angleDiff < 2);
    }

    public void impact(Vector3 _impactForce)
    {
        // Replaces any pending impact rather than adding to it; FixedUpdate then decays the target
        // by 0.9 per step.
        impactTargetMovement = _impactForce;    
    }

    public void die()
    {
        stopMoving();
        stopRotating();

        // A disabled component gets no Update or FixedUpdate calls, so all motion stops.
        this.enabled = false;
    }
    #endregion
    // used with the upgrade pickup
    public void setMovementSpeed(float speed)
    {
        movingSpeed = speed;
    }

    private void OnPauseGame()
    {
        // The pause check makes both update loops return early, while stopMoving clears the target
        // velocity.
        isPaused = true;

        stopMoving();
    }

    private void OnResumeGame()
    {
        isPaused = false;
    }

    private void OnFrenzyStart()
    {
        // Mirrors PlayerCharacter, which also clears canRotate when a frenzy starts.
        this.canRotate = false;
    }

    private void OnFrenzyEnd()
    {
        this.canRotate = true;
    }
}
