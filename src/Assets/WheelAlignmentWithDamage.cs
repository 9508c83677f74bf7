/*
 * Adds tyre damage to the wheel alignment: each physics step casts a ray down from the collider's
 * centre over suspension plus radius; regaining ground after being airborne adds damage by landing
 * speed, and ground tagged Lava sets TireOnLava, which nothing here resets.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignmentWithDamage : WheelAlignmentNoDamage
{
	public float DamageTire;

	public bool TireOnLava;

	private RaycastHit groundHit;

	private bool WheelInTheAir;

	public override void FixedUpdate()
	{
		base.FixedUpdate();

		// TireDamage
		Vector3 colliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);

		if (Physics.Raycast(colliderCenterPoint, -CorrespondingCollider.transform.up, out groundHit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			// landing: graded as CarScript grades body hits
			if (WheelInTheAir)
			{
				float downwardSpeed = CorrespondingCollider.attachedRigidbody.velocity.y;

				// Squared downward speed: landing at 10 m/s gives 100 and adds 0.25; above about
				// 22.4 m/s it passes 500 and adds 1.
				float impact = downwardSpeed < 0 ? downwardSpeed * downwardSpeed : 0;

				if (impact > 500)
					DamageTire += 1;
				else if (impact > 50)
					DamageTire += 0.25f;
			}

			WheelInTheAir = false;

			if (groundHit.collider.tag == "Lava")
				TireOnLava = true;
		}
		else
		{
			WheelInTheAir = true;
		}
		// \TireDamage
	}
}
