/*
 * Runs one tutorial step that makes an interface element blink for attention, then finishes after
 * a short fixed delay. Begin looks up the named UI screen, shows it if it is hidden, and asks the
 * Teach screen to block other buttons and highlight the child transform in the given direction.
 * Update counts the delay down, and End removes the button block.
 */
using UnityEngine;
using System.Xml;

namespace GameTutorial
{
	public class TutoPointer : TutoBaseComponent
	{
		// 대상 종류 ( world / ui )
		string TargetID = string.Empty;
		// 찾는 게임오브젝트 이름
		string TargetName = string.Empty;
		// Widget TransformName
		string TargetPoint = string.Empty;
		// 방향
		eDirection Dir = eDirection.MAX;

		/// <summary>
		/// Seconds left before the step reports that it is finished; Begin loads it with the
		/// default delay.
		/// </summary>
		float CurFrame = 0;
		const float DEFAULT_POINTER_DELAY = 1.0f;

		public TutoPointer(XmlElement element) : base(element)
		{
			TargetID	= element.GetAttribute( "Id" );
			TargetID	= TargetID.ToLower();
			TargetName	= element.GetAttribute( "Name" );
			TargetPoint	= element.GetAttribute( "Point" );
			// The direction goes to the highlight, where it decides which side of the target the
			// pointer is placed on.
			Dir			= GameHelper.Convert.StringToEnum<eDirection>(element.GetAttribute("Dir"));
		}

		public override void Begin()
		{
			// The countdown is reset on every Begin, so a reused instance waits the full second
			// again.
			CurFrame = DEFAULT_POINTER_DELAY;

			if( TargetID == "world" )
			{
				GameObject go = GameObject.Find( TargetName );
				if( go )
				{
				}
			}
			else if( TargetID == "ui" )
			{
				UiBase ClassUI = UiManager.Instance.GetUIByString( TargetName );
				if( ClassUI )
				{
					if( ClassUI.IsShow == false )
					{
						// The screen is shown first, so the highlighted child is visible while the
						// step runs.
						ClassUI.Show();
					}

					Transform trans = ClassUI.FindOnce< Transform >( TargetPoint );
					if( trans )
					{
						UiTeach teach = UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
						// The block stays on until End runs, so while the step runs only the
						// highlighted control is meant to be usable.
						teach.ButtonBlockVisible( true );
						teach.HighlightActivate( trans, Dir );
					}
					else
					{
						GameConsole.CLog.LogError( "Not Found Button " + TargetPoint );
					}
				}
				else if( ClassUI == null )
				{
					return;
				}
			}
		}

		public override bool Update()
		{
			// With delta times of about 0.3s, the value goes 1.0 → 0.7 → 0.4 → 0.1 → -0.2 and
			// returns false on that fourth frame. The manager then calls End and moves on.
			if( CurFrame > 0 )
			{
				CurFrame -= Time.deltaTime;
				if( CurFrame < 0 )
				{
					// The value is clamped to zero, and later calls return false as well.
					CurFrame = 0;
					return false;
				}
			}

			return CurFrame > 0;
		}

		public override void End()
		{
			UiTeach teach = noMonoSingleton< UiManager >.Instance.GetUI<UiTeach>(eUiID.Teach);
			teach.ButtonBlockVisible(false);
		}
	}
}
