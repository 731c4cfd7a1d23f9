// Stand-in for UnityEngine's Animator and Animation (Unity engine is not available here). Nothing
// animates: Animator.Play does nothing.

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
		}
	}

	public class Animation : Behaviour
	{
	}
}
