/*
 * Turns tutorial XML into TutorialStep objects and registers them with TutorialManager. SetRoot
 * hands the manager every key of RootContainier once the base class has run. NodeElement builds
 * one step per element: its attributes give the index, title, stage and invoke time, and each
 * child element becomes a tutorial component of the matching type, kept in document order.
 */
using UnityEngine;
using System.Linq;
using System.Xml;
using GameTutorial;
using GameConsole;
//--------------------------------------------------

namespace GameXMLSerialize
{
	public class XMLSerializeNode_Tutorial : XMLSerializeBase
	{
		public override void SetRoot (System.Xml.XmlElement _Root)
		{
			base.SetRoot (_Root);

			MonoSingleton<GameTutorial.TutorialManager>.Instance.AddTutorialIndex( RootContainier.Keys.ToList() );
		}

		public override void NodeElement (System.Xml.XmlElement Root)
		{
			TutorialStep Step = new TutorialStep();

			// Missing or unparsable attributes fall back to 0 or 0.0f.
			Step.Index = GameHelper.Convert.StringToInt( Root.GetAttribute( "Index" ), 0 );
			Step.Title = GameHelper.Convert.StringToInt( Root.GetAttribute( "Title" ), 0 );
			Step.StageIndex = GameHelper.Convert.StringToInt( Root.GetAttribute( "Stage" ), 0 );
			Step.InvokeTime = GameHelper.Convert.StringToFloat( Root.GetAttribute( "Invoke" ), 0.0f );

			// 컴포넌트을 파싱해서 담자.
			XmlNodeList Nodes = Root.ChildNodes;

			for ( int i = 0; i < Nodes.Count; ++i )
			{
				// Every remaining child must be an element, since the cast below throws for text
				// or other node types.
				if ( Nodes[i].NodeType == XmlNodeType.Comment ) continue;

				XmlElement ele = (XmlElement)Nodes[ i ];

				switch ( ele.Name )
				{
					case "TITLE":
						Step.Comps.Add( new TutoTitle( ele ) );
						break;

					case "TALK":
						Step.Comps.Add( new TutoTalk( ele ) );
						break;

					case "BUTTON":
						Step.Comps.Add( new TutoButton( ele ) );
						break;

					case "ACTIVE":
						Step.Comps.Add( new TutoActive( ele ) );
						break;

					case "DELAY":
						Step.Comps.Add( new TutoDelay( ele ) );
						break;

					case "CAMERA":
						Step.Comps.Add( new TutoCamera( ele ) );
						break;

					case "POINTER":
						Step.Comps.Add( new TutoPointer( ele ) );
						break;

					case "ARRIVE":
						Step.Comps.Add( new TutoArrive( ele ) );
						break;

					case "PAUSE":
						Step.Comps.Add( new TutoPause( ele ) );
						break;

					// Unknown tags are logged and dropped, and the step is still added with its
					// other components.
					default:
						CLog.LogWarning( string.Format( "Component Error{0} - {1}", ele.Name, ele.ToString() ) );
						break;
				}
			}

			MonoSingleton<GameTutorial.TutorialManager>.Instance.AddTutorialStep( Step );
		}
	}
}
