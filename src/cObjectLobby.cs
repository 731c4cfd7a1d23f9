/*
 * The lobby stage set: the places where the four lobby heroes stand.
 */
using UnityEngine;

public class cObjectLobby : cObjectBase
{
	public Transform[] HeroTransform = new Transform[0];
}
