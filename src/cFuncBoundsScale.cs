using UnityEngine;

public class cFuncBoundsScale : cFuncBounds
{
	[SerializeField]
	private float fDelay		= 1f;
	

	
	// Use this for initialization
	protected override void Awake ()
	{
		base.Awake();
		OriginLocation		= transform.localScale.x;
	}

	protected override void Start ()
	{
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		if(bBoundsEnd)
			return;

		base.Update();
		transform.localScale = Vector3.one * BoundsScale;
	}

	

}
