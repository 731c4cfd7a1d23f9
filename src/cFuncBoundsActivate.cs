using UnityEngine;

public class cFuncBoundsActivate : cFuncBounds
{
	[SerializeField]
	private UIWidget TargetWidget;

	// Use this for initialization
	protected override void Awake ()
	{
		base.Awake();

		if(TargetWidget == null)
		{
			TargetWidget	= GetComponent<UIWidget>();
		}	
	}

	protected override void Start ()
	{
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		base.Update();

		if(TargetWidget)
		{
			TargetWidget.alpha = (bIconScaleAdd == true ? 1 : 0);
		}
	}
}
