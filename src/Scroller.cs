public class Scroller : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Each frame's offset is measured from this start point rather than added up, so the position
	/// never drifts.
	/// </summary>
	private UnityEngine.Vector3 startPosition;

	public float scrollSpeed;

	public float tileSizeZ = 1f;

	public Scroller()
	{
	}

	private void Start()
	{
		this.startPosition = base.transform.position;
	}

	private void Update()
	{
		// Repeat wraps the travelled distance into [0, tileSizeZ). With speed 2 and size 1, at
		// time 1.3 the offset is 2.6, which wraps to 0.6; the object moves up and jumps back once
		// per tile.
		float num = UnityEngine.Mathf.Repeat(UnityEngine.Time.time * this.scrollSpeed, this.tileSizeZ);
		base.transform.position = this.startPosition + UnityEngine.Vector3.up * num;
	}
}
