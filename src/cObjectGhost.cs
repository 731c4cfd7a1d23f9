/*
 * The marker left where the hero last died (or where it respawns), drawn see-through and bobbing
 * gently in place.
 */
using UnityEngine;

public class cObjectGhost : cObjectBase
{
	public float Alpha = 0.5f;
	public float BobHeight = 0.1f;
	public float BobSpeed = 2f;

	private SpriteRenderer Renderer;
	private float BobTime;
	private float LastOffset;

	protected override void Awake()
	{
		base.Awake();

		Renderer = GetComponentInChildren<SpriteRenderer>();
	}

	protected override void Start()
	{
		base.Start();

		if (Renderer != null)
		{
			Color NewColor = Renderer.color;
			NewColor.a = Alpha;
			Renderer.color = NewColor;
		}
	}

	private void Update()
	{
		BobTime += Time.deltaTime;
		float Offset = Mathf.Sin(BobTime * BobSpeed) * BobHeight;
		transform.position += Vector3.up * (Offset - LastOffset);
		LastOffset = Offset;
	}
}
