/*
 * A single tutorial, stored in the manager under Index. Its components run one at a time in list
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameTutorial
{
	public class TutorialStep
	{
		public int Index;
		public int Title;
		public int StageIndex;

		public float InvokeTime;

		public List< TutoBaseComponent > Comps = new List< TutoBaseComponent >();
	}
}
