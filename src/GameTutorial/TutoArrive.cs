/*
 * Runs one tutorial step that waits until a scene object crosses a set coordinate. Begin finds the
 * object once and hides the Teach screen's talk area. The manager then calls Update every frame
 * and treats false as done, at which point it advances to the next component. Pos is compared on
 * the x axis for Left and Right and on the y axis for Top and Down.
 */
using UnityEngine;
using System.Xml;

namespace GameTutorial
{
	public class TutoArrive : TutoBaseComponent
	{
		public string TargetTag { get; private set; }
		public eDirection Direction { get; private set; }
		public float ArrivePos { get; private set; }
		public float Speed { get; private set; }

		/// <summary>
		/// Cached across Begin calls, so once a target is found it is not looked up again.
		/// </summary>
		GameObject GoTarget;
		string GameObjectName = string.Empty;
		string TagName = string.Empty;

		public TutoArrive(XmlElement element) : base(element)
		{
			GameObjectName	=	element.GetAttribute( "GameObject" );
			TagName			= 	element.GetAttribute( "GameTag" );
			Direction		= GameHelper.Convert.StringToEnum<eDirection>(element.GetAttribute("Dir"));
			ArrivePos		= GameHelper.Convert.StringToFloat( element.GetAttribute("Pos") );
			Speed			= GameHelper.Convert.StringToFloat( element.GetAttribute("Speed") );
		}

		public override void Begin()
		{
			// The object name is tried first, and the tag is used only when no object has that
			// name.
			if( GoTarget == null )
			{
				GoTarget = GameObject.Find( GameObjectName );
			}

			if( GoTarget == null )
			{
				GoTarget = GameObject.FindGameObjectWithTag( TagName );
			}

			if( GoTarget == null )
			{
				// Without a target, Update always returns true, so the step ends only through
				// NextStep or ForceEnd.
				GameConsole.CLog.Log( "TutoArrive(Not Found Target)" );
			}

			UiTeach teach = noMonoSingleton< UiManager >.Instance.GetUI<UiTeach>(eUiID.Teach);
			teach.TransTalkArea.gameObject.SetActive( false );
		}

		public override bool Update()
		{
			if( GoTarget )
			{
				Vector3 GoPos = GoTarget.transform.position;

				switch( Direction )
				{
				// The comparisons are inclusive. With Left and Pos -3, an object at x = -2.5 keeps
				// the step running, while one at x = -3 or less ends it. Right ends at x ≥ Pos,
				// Top at y ≥ Pos, and Down at y ≤ Pos.
				case eDirection.Left:	if( ArrivePos >= GoPos.x )	{ return false; }	break;
				case eDirection.Right:	if( ArrivePos <= GoPos.x )	{ return false; }	break;
				case eDirection.Top:	if( ArrivePos <= GoPos.y )	{ return false; }	break;
				case eDirection.Down:	if( ArrivePos >= GoPos.y )	{ return false; }	break;
				}
			}

			// Any other direction value keeps the step running.
			return true;
		}

		public override void End()
		{

		}
	}
}
