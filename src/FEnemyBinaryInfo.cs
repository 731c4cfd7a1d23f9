/*
 * Value record pairing an enemy table index with a Vector3 position.
 */
using UnityEngine;
//--------------------------------------------------

public struct FEnemyBinaryInfo
{
    //====================================================
	public int EnemyIndex;
    public Vector3 Pos;
}
