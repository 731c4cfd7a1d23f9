//--------------------------------------------------
namespace GameMessaging
{
	// 메시지의 식별은 식별자로 한다.
	// 만약 더 상세하게 식별하기를 원하면 받은 뒤 식별자로 체크가 든가 클래스 타입을 검증한다.
	public interface IMessage
	{
		/// <summary>
		/// The property is get-only, so each message type fixes its own ID.
		/// </summary>
		eMessageType ID { get; }
	}
}
