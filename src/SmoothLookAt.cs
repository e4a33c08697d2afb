/*
 * Orbits the camera around target at a distance kept between distanceMin and distanceMax. Update
 * turns a one-finger drag into changes of yaw (x) and pitch (y) and sets direction flags.
 * LateUpdate adds a fixed yaw drift chosen by those flags, applies scroll-wheel and two-finger
 * pinch zoom, clamps the pitch and places the camera. Start seeds the angles from the current
 * rotation and records an accelerometer calibration that getAccelerometer later applies.
 */
using System;

using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float distanceMin;
    public float distanceMax;
    public float distanceInitial;
    public float scrollSpeed;

    public float xSpeed;
    public float ySpeed;
    public int yMinLimit;
    public int yMaxLimit;
    private float x;
    private float y;
    private float distanceCurrent;

    public float startTime;
    public Vector2 startPos;

    public bool left;
    public bool right;
    public bool upperLeft;
    public bool upperRight;

    public Matrix4x4 calibrationMatrix;

    public SmoothLookAt()
    {
        distanceMin = 10f;
        distanceMax = 15f;
        distanceInitial = 12.5f;
        scrollSpeed = 1f;
        xSpeed = 250f;
        ySpeed = 120f;
        yMinLimit = -40;
        yMaxLimit = 80;
    }

    public virtual void Start()
    {
        calibrateAccelerometer();
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        distanceCurrent = distanceInitial;
        // Freezing rotation stops physics from turning a body that LateUpdate positions directly.
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;   
                case TouchPhase.Moved:
                    // startPos is set only on Began, so the offset from it is added again on every
                    // Moved frame: a finger held 180 px right of where it landed adds 2 degrees of
                    // yaw per frame. Mathf.Sign returns 1 for zero, so a Moved frame with no
                    // horizontal offset still takes this branch and sets right.
                    if (Mathf.Sign(touch.position.x - startPos.x) > 0)
                    {
                        x += (touch.position.x - startPos.x) / 90;
                        right = true;
                        left = false;
                    }
                    else
                        if (Mathf.Sign(touch.position.x - startPos.x) < 0)
                        {
                            x += (touch.position.x - startPos.x) / 90;
                            left = true;
                            right = false;
                        }


                    // Vertical offsets are subtracted from y, so a drag upward lowers the pitch
                    // angle by offset/90 on each Moved frame.
                    if (Mathf.Sign(touch.position.y - startPos.y) > 0)
                    {                        
                        y -= (touch.position.y - startPos.y) / 90;
                        upperRight = true;
                        upperLeft = false;
                    }
                    else
                        if (Mathf.Sign(touch.position.y - startPos.y) < 0)
                        {                            
                            y -= (touch.position.y - startPos.y) / 90;
                            upperLeft = true;
                            upperRight = false;
                        }
                    break;
                case TouchPhase.Ended:
                    break;
            }            
        }      
    }

    public virtual void LateUpdate()
    {
        if (target)
        {
            // The drift is per frame and not scaled by time: 0.7 degrees toward the last
            // horizontal drag, or -0.3 before any drag. At 60 fps the idle camera therefore yaws
            // 18 degrees a second.
            if (right)
                x += 0.7f;
            else
                if (left)
                    x -= 0.7f;
                else                    
                    x -= 0.3f;

           distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
          
			if (Input.touchCount > 1) 
			{
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				float prevTouchDeltaMag =   (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = ( touchZero.position-touchOne.position).magnitude;
				// Spreading two fingers 20 px farther apart between frames shortens the distance
				// by 10, and the clamp below then holds it at distanceMin. Pinching the fingers
				// together moves the camera outward.
				distanceCurrent -=(touchDeltaMag - prevTouchDeltaMag)/2;
			}

            distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);            
            // Only y is limited; x grows or shrinks without wrapping.
            y = SmoothLookAt.ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0f);
            Vector3 position = ((rotation * new Vector3(0f, 0f, -distanceCurrent)) + target.position);
            transform.rotation = rotation;
            transform.position = position;
        }
    }
    /// <summary>
    /// Wraps at most one full turn before clamping: 400 becomes 40 and stays, 500 becomes 140 and
    /// clamps to 80, and -370 becomes -10.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Builds the rotation that carries (0,0,-1) onto the current acceleration and stores its
    /// inverse. getAccelerometer then rotates each reading so that the direction captured here maps
    /// onto -Z, and unit scale keeps the magnitude unchanged.
    /// </summary>
    public virtual void calibrateAccelerometer()
    {
        Vector3 accel = iPhoneInput.acceleration;
        Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accel);
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f));
        calibrationMatrix = matrix.inverse;
    }


    public virtual Vector3 getAccelerometer(Vector3 accelerator)
    {
        return calibrationMatrix.MultiplyVector(accelerator);
    }

    public virtual void Main()
    {
    }
}
