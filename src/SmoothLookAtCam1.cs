/*
 * Places the camera on the same orbit as SmoothLookAt, but without touch-drag handling and without
 * calibrating in Start. Nothing in this class sets left or right, so x changes only by the
 * per-frame drift those flags select, and y keeps its initial pitch, clamped. Pinch zoom is five
 * times gentler.
 */
using System;

using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAtCam1 : MonoBehaviour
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

    public SmoothLookAtCam1()
    {
        distanceMin = 10f;
        distanceMax = 15f;
        distanceInitial = 12.5f;
        scrollSpeed = 1f;
        xSpeed = 250f;
        ySpeed = 120f;
        yMinLimit = -40;
        yMaxLimit = 80;
        x = 112.7344f;
        y = 486.6357f;
    }

    public virtual void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        distanceCurrent = distanceInitial;
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }

    public virtual void LateUpdate()
    {
        if (target)
        {
			// With neither flag set, the drift is -0.155 degrees per frame, about 9.3 degrees a
			// second at 60 fps.
			if (right)
				x += 0.7f;
			else
			if (left)
				x -= 0.7f;
			else                    
				x -= 0.155f;
            distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
		
			if (Input.touchCount > 1) 
			{
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				float prevTouchDeltaMag =   (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = ( touchZero.position-touchOne.position).magnitude;
				// A 20 px spread between frames shortens the distance by 2 units, for example from
				// 12.5 to 10.5, before clamping.
				distanceCurrent -=(touchDeltaMag - prevTouchDeltaMag)/10;
			}
            distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);

            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0f);
            Vector3 position = ((rotation * new Vector3(0f, 0f, -distanceCurrent)) + target.position);
            transform.rotation = rotation;
            transform.position = position;
        }
    }
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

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
