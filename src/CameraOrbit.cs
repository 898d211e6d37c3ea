/*
 * Orbits the camera around the object tagged "Player" using touchpad input. Yaw and pitch build up
 * in x and y, with pitch clamped between yMinLimit and yMaxLimit. Each LateUpdate derives the
 * distance from the pitch and places the camera that far behind the target along the rotation.
 */
using UnityEngine;
using TouchControlsKit;

public class CameraOrbit : MonoBehaviour
{
	private Transform target;
	private Quaternion targetRot;
	private float distance;
	public float yDamp;
	public float damping = 4f, xSpeed = 250f, ySpeed = 120f, yMinLimit = 10f, yMaxLimit = 70f;
	private float x = 0.0f, y = 0.0f, xtarget = 0f, ytarget = 0f;

	void Start()
	{
		SetTarget();
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}

	/// <summary>
	/// Finds the target again if it is lost, and resyncs the angles from the current rotation so
	/// that re-enabling the camera does not make it jump.
	/// </summary>
	void OnEnable()
	{
		if (!target)
			SetTarget();
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}

	void GetInput()
	{
		// The axis value times the speed times 0.02 gives the degrees added this frame.
		x += TCKInput.GetAxis("Touchpad0", EAxisType.Horizontal) * xSpeed * 0.02f;
		y -= TCKInput.GetAxis("Touchpad0", EAxisType.Vertical) * ySpeed * 0.02f;
		y = ClampAngle(y, yMinLimit, yMaxLimit);
	}

	void LateUpdate()
	{
		if (target)
		{
			GetInput();
			SmoothDistanceChange();
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 position = rotation * new Vector3(0.0f, 0, -distance) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	/// <summary>
	/// Wraps the angle by 360 once and then clamps it. For example, -370 becomes -10, which the
	/// defaults clamp to 10.
	/// </summary>
	static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}

	void SmoothDistanceChange()
	{
		// The distance grows with the square of the pitch. With y=10, ySpeed=120 and damping=4:
		// 10/120/0.02≈4.17, squared ≈17.4, times 4 ≈69.4.
		distance = Mathf.Pow(y / ySpeed / 0.02f, 2) * damping;
	}

	void SetTarget()
	{
		// Needs an object tagged Player in the scene, or reading .transform throws.
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
}
