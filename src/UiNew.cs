	/*
	 * Badge that shows a new-item count capped at MaximumCount (9 by default) and hides itself
	 * when the count is zero or below.
	 */
	using UnityEngine;

public class UiNew : UiComponent {
	//components
	UILabel lblCount;

	//preset
	[SerializeField]
	int MaximumCount = 9;

	public UiNew () {
	}

	protected override void Awake ()
	{
		base.Awake ();

		lblCount = transform.Find("TextCount").GetComponent<UILabel>();
	}

	/// <summary>
	/// Sets the count.
	/// </summary>
	/// <param name="Count">Count.</param>
	public void SetCount(int Count)
	{
		// A count of 12 displays as 9; the capped value also decides visibility.
		if(Count >= MaximumCount)
		{
			Count = MaximumCount;
		}

		if(lblCount != null)
		{
			lblCount.text = Count.ToString();
		}

		this.gameObject.SetActive(Count > 0);
	}
}
