/*
 * Moves a camera rig object. Each LateUpdate first eases the rig toward a followed actor, then
 * applies a fading random shake on top. Update keeps the front camera's orthographic size equal to
 * Camera.main's. SetTargetActor starts or ends following, and passing null, as Reset does, snaps
 * the rig back to the origin with unit scale. DoShake saves the current position and rotation as
 * the shake centre, so while a shake lasts the rig jitters around that saved point rather than
 * following the target.
 */
using System;
using UnityEngine;

public class CameraComponent : cObjectBase
{
	public Camera MainCamera;
	public Camera FrontCamera;
	
	public bool IsLookUp { get; set; }

	#region Shake
	private float PrevFOV;
	private float UpdateFOV;
	private bool bBlendReset = false;
	private bool bBlend = false;
	private float BlendSpeed = 5.0f;

	private bool Shaking = false;
	private bool RotationShaking = false;
	private float ShakeDecay;
	private float ShakeIntensity;
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;
	#endregion

	private eAngle LookAngle = eAngle.Y;

	private cActorBase LookActor;
	private float PrevTargetPos;

	protected override void Awake ()
	{
		base.Awake ();
		// An event mask of 0 selects no layers, so this camera sends no mouse events to the
		// objects it renders.
		MainCamera.eventMask = 0;
		IsLookUp = false;
		LookActor = null;
	}

	void Update()
	{
		FrontCamera.orthographicSize = Camera.main.orthographicSize;
	}

	void LateUpdate()
	{
		// The order matters: TickShake writes the position after TickLook, so during a shake the
		// follow position is overwritten every frame.
		TickLook ();
		TickShake ();
	}


	public override void Reset ()
	{
		SetTargetActor(null);
	}

	public void ResetPosition()
	{
		transform.position = Vector3.zero;
		transform.localScale = Vector3.one;
	}

	public void DoShake(float Intensity = 0.2f, bool bRotation = false)
	{
		OriginalPos = transform.position;
		OriginalRot = transform.rotation;
		ShakeIntensity = Intensity;
		ShakeDecay = 0.02f;
		Shaking = true;
		RotationShaking = bRotation;
	}

	private void TickShake()
	{
		// Intensity drops by a fixed amount per frame, not per second. The default 0.2 with a 0.02
		// decay lasts about 10 frames at any frame rate.
		if (ShakeIntensity > 0) {
			transform.position = OriginalPos + UnityEngine.Random.insideUnitSphere * ShakeIntensity;

			if(RotationShaking)
			{
				// Each quaternion component is offset on its own by up to ±20% of the current
				// intensity around the saved rotation.
				transform.rotation = new Quaternion (
					OriginalRot.x + UnityEngine.Random.Range (-ShakeIntensity, ShakeIntensity) * .2f,
					OriginalRot.y + UnityEngine.Random.Range (-ShakeIntensity, ShakeIntensity) * .2f,
					OriginalRot.z + UnityEngine.Random.Range (-ShakeIntensity, ShakeIntensity) * .2f,
					OriginalRot.w + UnityEngine.Random.Range (-ShakeIntensity, ShakeIntensity) * .2f);
			}


			ShakeIntensity -= ShakeDecay;
		} else if (Shaking) {
			// Shaking only records that a shake ran. It is cleared on the first frame the
			// intensity is at or below zero.
			Shaking = false;
		}
	}
	public void SetTargetActor(cActorBase LookTarget)
	{
		IsLookUp = LookTarget != null;

		// This is Unity's object truth test, so a destroyed actor counts as false and takes the
		// reset branch.
		if(LookTarget)
		{
			LookActor = LookTarget;
			
			var Offset = Vector3.right * 1.5f;
			var CamPos = LookActor.transform.position;
			// Only the actor's x and z are kept. The rig's y is pinned at 0.
			CamPos.y = 0;
			
			transform.position = CamPos;
		}
		else
		{
			ResetPosition();
		}
	}

	void TickLook()
	{
		if(IsLookUp && LookActor)
		{
			var Offset = Vector3.right * 1.5f;
			// The target is 1.5 units right of the actor. A lerp factor of deltaTime×2 closes
			// about 3.3% of the remaining gap per frame at 60 fps (2/60), so the rig trails
			// smoothly.
			var CamPos = Offset + LookActor.transform.position;
			CamPos.y = 0;
			transform.position =  Vector3.Lerp(transform.position, CamPos,  Time.deltaTime * 2);
		}
	}

	public static RaycastHit2D Raycast(Camera RayCamera)
	{
		if (RayCamera) {
			// Hit-tests the world point under the cursor with a zero-direction cast of length 0.1.
			// A null camera yields a default hit whose collider is null.
			Vector3 mousePos = RayCamera.ScreenToWorldPoint(Input.mousePosition);
			Ray2D ray2D = new Ray2D (mousePos, Vector2.zero);
			RaycastHit2D hit2D = Physics2D.Raycast(ray2D.origin,ray2D.direction,0.1f);

			return hit2D;
		}

		return new RaycastHit2D();
	}

	public static bool UntaggedRayCast(Camera RayCamera)
	{
		RaycastHit2D hit2D = Raycast(RayCamera);

		return false;
	}


}
