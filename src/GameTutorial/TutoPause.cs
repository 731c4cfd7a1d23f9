/*
 * Sets the tutorial's shared static pause flag when it begins. Update returns false right away, so
 * the manager moves past this step on the next frame.
 */
using UnityEngine;
using System.Xml;

namespace GameTutorial
{
	public class TutoPause : TutoBaseComponent
	{
		public bool Activate { get; private set; }

		public TutoPause(XmlElement element) : base(element)
		{
			Activate = GameHelper.Convert.StringToBoolean( element.GetAttribute("Activate") );
		}

		public override void Begin()
		{
			TutorialManager.IS_PAUSE = Activate;
		}

		public override bool Update()
		{
			return false;
		}

		public override void End()
		{

		}
	}
}
