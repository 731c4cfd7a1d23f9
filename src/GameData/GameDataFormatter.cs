using System.Collections.Generic;


namespace GameData
{
	/// <summary>
	/// Base Data 내부 Reque 와 Import 함수를 위한 객체
	/// 직렬화 할 경우에는 키(Key)를 분리하며 타입을 선언해야 하며 역직렬화 할 때는 타입을 변환시켜야 한다.
	/// Request 타입을 string(JSON) 으로 검쳐 보내려면 Export 에서는 Serialize
	/// string(JSON) 을 Import 받을 때는 Deserialize 해서 받는다.
	/// </summary>
	public static class GameDataFormatter
	{ 
		// object 객체를 읽어와야 처리가 가능하므로 (ref)
		public static T ParseDic<T>(ref object o, string Tag)
		{
			Dictionary<string, object> Data = (Dictionary<string, object>)o;

			object Value = null;

			if (Data.TryGetValue(Tag, out Value))
			{
				Data.Remove(Tag);
				return (T)Value;
			}

			return default(T);
		}
	}
}
