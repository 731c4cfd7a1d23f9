/*
 * Base for components that swing BoundsScale from OriginLocation up to MoveMax and back at
 * MoveSpeed units per second; subclasses apply the value after calling the base Update.
 */
using UnityEngine;
public abstract class cFuncBounds : MonoBehaviour
{
	[HideInInspector]
	public Transform transform;
	[SerializeField]
	protected eAngle Angle = eAngle.Y;

	[SerializeField]
	protected float OriginLocation;

	protected bool bBoundsEnd	= false;
	protected float BoundsScale = 0f;

	[SerializeField]
	protected float MoveMax = 1f;
	[SerializeField]
	protected float MoveSpeed = 1f;

	[SerializeField]
	protected bool	bInfinited	= true;


	protected bool bIconScaleAdd = true;

	
	// Use this for initialization
	protected virtual void Awake()
	{
		transform	= GetComponent<Transform>();
	}

	protected virtual void Start()
	{
		BoundsScale = OriginLocation;
	}
	
	// Update is called once per frame
	protected virtual void Update()
	{
		// On passing MoveMax the value is clamped and turns down, and below OriginLocation it
		// turns up again; with bInfinited false, one full cycle sets bBoundsEnd, which subclasses
		// check to stop.
		if( bIconScaleAdd )
		{
			BoundsScale += Time.deltaTime * MoveSpeed;

			if(MoveMax < BoundsScale)
			{
				BoundsScale = MoveMax;
				bIconScaleAdd = false;
			}
		}
		else
		{
			BoundsScale -= Time.deltaTime * MoveSpeed;

			if(OriginLocation > BoundsScale)
			{
				BoundsScale = OriginLocation;
				bIconScaleAdd = true;

				if(!bInfinited)
				{
					bBoundsEnd = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Takes the origin from the chosen axis of the local position and resets the peak to origin +
	/// 1.
	/// </summary>
	public virtual void	SetAngle(eAngle InAngle)
	{
		Angle = InAngle;

		switch(Angle)
		{
		case eAngle.X:
			OriginLocation = transform.localPosition.x;
			break;
		case eAngle.Y:
			OriginLocation = transform.localPosition.y;
			break;
		case eAngle.Z:
			OriginLocation = transform.localPosition.z;
			break;
		}

		BoundsScale = OriginLocation;

		SetMax(1f);
	}

	public virtual void SetSpeed(float InNew)
	{
		MoveSpeed = InNew;
	}

	/// <summary>
	/// The peak is stored relative to the origin: SetMax(1) with an origin of 5 gives a peak of 6.
	/// </summary>
	public virtual void SetMax(float InNew)
	{
		MoveMax = InNew;

		MoveMax += OriginLocation;
	}





	public static void StartBounds()
	{

	}

	public static void EndBounds()
	{

	}
}
