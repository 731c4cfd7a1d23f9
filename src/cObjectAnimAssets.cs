/*
 * Holder of every unit's animation data: one UnitAnim per unit on its children.
 */
using UnityEngine;
using GameTools.UnitAnimEditor;

public class cObjectAnimAssets : cObjectBase
{
	public UnitAnim GetAnimAssets(int ActorIndex)
	{
		UnitAnim[] Anims = gameObject.GetComponentsInChildren<UnitAnim>(true);
		for (int i = 0; i < Anims.Length; ++i)
		{
			if (Anims[i].ActorIndex == ActorIndex)
				return Anims[i];
		}

		return null;
	}
}
