/*
 * NGUI wiring for the screens: routes button clicks to UiBase.OnButtonClicked, gives widgets the
 * collider NGUI needs for events, and maps game-world positions onto the UI camera.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameHelper
{
	public static class LocalNGUI
	{
		const string ClickedMethod = "OnButtonClicked";

		/// <summary>
		/// Adds to onClick a delegate calling ui.OnButtonClicked(button.gameObject). The delegate
		/// is serialized with the GameObject as its argument, so a slot cloned by Instantiate
		/// reports the clone. A button already routed to ui is left as it is.
		/// </summary>
		public static void AddButtonEvent(UiBase ui, UIButton Button)
		{
			if (ui != null && Button != null)
				AddClickEvent(ui, Button.onClick, Button.gameObject);
		}

		public static void AddButtonEvent(UiBase ui, UIEventTrigger Trigger)
		{
			if (ui != null && Trigger != null)
				AddClickEvent(ui, Trigger.onClick, Trigger.gameObject);
		}

		static void AddClickEvent(UiBase ui, List<EventDelegate> OnClick, GameObject Sender)
		{
			for (int i = 0; i < OnClick.Count; ++i)
			{
				EventDelegate Old = OnClick[i];
				if (Old != null && Old.target == ui && Old.methodName == ClickedMethod)
					return;
			}

			EventDelegate Event = new EventDelegate(ui, ClickedMethod);
			Event.parameters[0].obj = Sender;
			OnClick.Add(Event);
		}

		/// <summary>
		/// Makes sure the object has a 2D box collider, sized to its widgets.
		/// </summary>
		public static void AddBox(GameObject go)
		{
			if (go != null && go.GetComponent<Collider2D>() == null)
				NGUITools.AddWidgetCollider(go);
		}

		/// <summary>
		/// Makes sure the object has a 2D box collider of the given size (a grid cell).
		/// </summary>
		public static void AddBox(GameObject go, Vector3 Size)
		{
			if (go == null)
				return;

			BoxCollider2D Box = go.GetComponent<BoxCollider2D>();
			if (Box == null)
				Box = go.AddComponent<BoxCollider2D>();
			Box.size = new Vector2(Size.x, Size.y);
		}

		/// <summary>
		/// Lets a drag on the object scroll the scroll view it sits in.
		/// </summary>
		public static void AddBoxScrollview(GameObject go)
		{
			if (go != null && go.GetComponent<UIDragScrollView>() == null)
				go.AddComponent<UIDragScrollView>();
		}

		/// <summary>
		/// A world position seen by the game camera, as the world position at the same screen spot
		/// under the NGUI camera.
		/// </summary>
		public static Vector3 GetPositionToWorld(Vector3 WorldPos)
		{
			Camera GameCamera = Camera.main;
			if (GameCamera == null || LevelManager.WidgetCamera == null)
				return WorldPos;

			Vector3 Viewport = GameCamera.WorldToViewportPoint(WorldPos);
			Vector3 Result = LevelManager.WidgetCamera.cachedCamera.ViewportToWorldPoint(Viewport);
			Result.z = 0.0f;
			return Result;
		}
	}
}
