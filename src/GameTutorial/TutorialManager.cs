/*
 * Steps through tutorials frame by frame. Tutorial indexes are registered first as empty keys,
 * then filled with loaded steps. BeginTutorial picks one and resets the cursor. Each ForceUpdate
 * calls Begin the first frame a component becomes current, then Update on later frames. When
 * Update returns false, NextStep calls End and advances the index, and once the index passes the
 * last component, IS_END is set. The static IS_PAUSE and IS_END flags are shared with other code,
 * and TutoPause writes IS_PAUSE.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameTutorial
{
	public class TutorialManager : MonoSingleton<TutorialManager> {

		List< TutoBaseComponent > StepList = new List< TutoBaseComponent >();

		// 각 스테이지마다 진입할시에 체크
		Dictionary<int, TutorialStep> TutorialContainer = new Dictionary<int, TutorialStep>();

		TutorialStep CurStep;

		TutoBaseComponent CurComp;
		TutoBaseComponent PreComp;
		int			CurCompIndex = 0;

		/// <summary>
		/// Set to true on Awake, and changed afterwards only through its public setter, such as by
		/// TutoPause.
		/// </summary>
		public static bool IS_PAUSE { get; set; }
		public static bool IS_END { get; private set; }

		protected override void Awake()
		{
			base.Awake();

			IS_PAUSE = true;
			IS_END = false;
		}

		public override void ForceUpdate()
		{
			base.ForceUpdate();

			// With no current step (after ForceEnd, or an index left without a step) the tutorial
			// counts as ended.
			if( CurStep != null )
			{
				if( CurStep.Comps.Count > CurCompIndex )
				{
					TutoBaseComponent comp = CurStep.Comps[ CurCompIndex ];

					// A null entry is skipped by moving the index forward one slot per frame.
					if( comp == null )
					{
						CurCompIndex++;
						return;
					}

					// This is a reference comparison. The same component object placed at two
					// neighbouring indexes is therefore not begun a second time but goes straight
					// to Update.
					if( CurComp != comp )
					{
						PreComp = comp;
						CurComp = comp;

						if( CurComp != null )
							CurComp.Begin();
					}
					else
					{
						if( CurComp != null )
						{
							if( CurComp.Update() == false )
							{
								NextStep();
							}
						}
					}
				}
				else
				{
					// This point is reached when CurCompIndex equals the component count, and the
					// flag is set again on every later frame until a new tutorial begins or
					// ForceEnd runs.
					IS_END = true;
					GameConsole.CLog.Log( "Tutorial is End..." );
				}
			}
			else
			{
				IS_END = true;
			}
		}

		public bool CheckTutorial( int CheckIndex )
		{
			// This is true for any registered index, including one that AddTutorialIndex left
			// without a step.
			if( TutorialContainer.ContainsKey( CheckIndex ) )
				return true;

			return false;
		}

		public void BeginTutorial( int TutorialIndex )
		{
			if( TutorialContainer.ContainsKey( TutorialIndex ) )
			{
				// The cursor is reset so the first component gets Begin on the next ForceUpdate.
				CurStep				= TutorialContainer[ TutorialIndex ];
				CurComp				= null;
				PreComp				= null;
				CurCompIndex		= 0;

				UiTeach teach		= noMonoSingleton< UiManager >.Instance.GetUI<UiTeach>( eUiID.Teach );
				teach.Show();
				if( CurStep != null )
					teach.SetTitle( CurStep.Title );
				IS_END				= false;
			}
		}

		/// <summary>
		/// Registers indexes with empty values, and duplicates are ignored. AddTutorialStep fills
		/// in only indexes registered here.
		/// </summary>
		public void AddTutorialIndex( List< int > Indexes )
		{
			for( int i = 0; i < Indexes.Count; i++ )
			{
				int index = Indexes[ i ];
				if( TutorialContainer.ContainsKey( index ) == false )
				{
					TutorialContainer.Add( index, null );
				}
			}
		}

		public void AddTutorialStep( TutorialStep Step )
		{
			if( Step == null )
				return;

			// A step whose index was not registered first is logged as an error and dropped.
			if( TutorialContainer.ContainsKey( Step.Index ) )
			{
				TutorialContainer[ Step.Index ] = Step;
			}
			else
			{
				GameConsole.CLog.LogError( "TutorialContainer Index Error" );
			}
		}

		/// <summary>
		/// The next ForceUpdate sees the new index and begins that component.
		/// </summary>
		public void NextStep()
		{
			if( CurComp != null )
			{
				CurComp.End();
			}

			CurCompIndex++;
		}

		public void ForceEnd()
		{
			CurStep				= null;
			CurComp				= null;
			PreComp				= null;
			CurCompIndex		= 0;
			IS_END				= true;
		}

		public T GetPreComp< T >() where T : TutoBaseComponent
		{
			return PreComp as T;
		}

		public T GetCurComp< T >() where T : TutoBaseComponent
		{
			return CurComp as T;
		}

		void OnClickedButtonCallback()
		{
			GameConsole.CLog.Log( "OnClickedButtonCallback" );
			UiTeach teach = noMonoSingleton< UiManager >.Instance.GetUI<UiTeach>( eUiID.Teach );
			teach.HighlightDisable();
			NextStep();
		}
	}
}
