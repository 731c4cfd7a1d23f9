/*
 * What a stage clear newly granted, by kind (artifact, collection, ...): the table indexes.
 */
using System.Collections.Generic;

public struct FClearContents
{
	public eGameClearContents Type;
	public List<int> IndexList;

	public FClearContents(eGameClearContents Type, int Index)
	{
		this.Type = Type;
		IndexList = new List<int>();
		IndexList.Add(Index);
	}
}
