/*
 * Each physics step, moves a visible wheel to follow its WheelCollider. A ray cast down from the
 * collider center puts the wheel one radius above the ground hit, or at full suspension extension
 * when nothing is hit. The wheel is then spun by the collider's rpm. Awake turns on suspension and
 * rotation and leaves the steering variant off.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignmentNoDamage : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	public float RotationValue;

	private RaycastHit hit;

	private Vector3 ColliderCenterPoint;

	private bool ImplementVisibleSuspension;

	private bool ImplementVisibleWheelRotation;

	private bool ImplementVisibleWheelRotationAndSteering;

	public virtual void Awake()
	{
		ImplementVisibleSuspension = true;

		ImplementVisibleWheelRotation = true;

		ImplementVisibleWheelRotationAndSteering = false;
	}

	public virtual void FixedUpdate()
	{
		// VisibleSuspension
		if (ImplementVisibleSuspension)
		{
			ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);

			// The ray length of suspension distance plus radius reaches the lowest point the tire
			// can touch.
			if (Physics.Raycast(ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
			{
				transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
			}
			else
			{
				transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);

			}

		}
		// \VisibleSuspension



		// VisibleWheelRotation
		if (ImplementVisibleWheelRotation)
		{
			// One rpm is 360 degrees per 60 seconds, which is 6 degrees per second; inside
			// FixedUpdate, deltaTime is the fixed step, so 100 rpm over a 0.02 s step adds 12
			// degrees.
			RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;

			transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, 0, 0);
		}
		// \VisibleWheelRotation



		// VisibleWheelRotationAndSteering
		if (ImplementVisibleWheelRotationAndSteering)
		{
			RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;

			transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
		}
		// \VisibleWheelRotationAndSteering

	}
}
