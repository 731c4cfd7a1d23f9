/*
 * Blinks a UIWidget by switching its alpha between 1 and 0 every fActiveTime_ seconds; IsActive
 * tracks the visible state and starts from whether the GameObject is active.
 */
using UnityEngine;

public class cNGUIActiveself : MonoBehaviour
{
	[SerializeField]
	private float fActiveTime_ = 0.5f;

	public bool IsActive { get; private set; }

	private float fFrameTime_;
	private UIWidget pRoot_;
	
	
	// Use this for initialization
	void Awake()
	{
		pRoot_ = gameObject.GetComponent<UIWidget>();
	}

	void Start()
	{
		IsActive	= gameObject.activeSelf;
		fFrameTime_ = fActiveTime_;
	}

	// Update is called once per frame
	void Update()
	{
		if(fFrameTime_ > 0.0f)
		{
			fFrameTime_ -= Time.deltaTime;
		}
		else
		{
			IsActive = !IsActive;

			if(pRoot_ != null)
			{
				pRoot_.alpha = (IsActive == true ? 1f : 0.0f);
			}

			fFrameTime_ = fActiveTime_;
		}
	}
}
