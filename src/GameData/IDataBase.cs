/*
 * Contract for stored data entries: a content index, init by index, reset, a newness test, and
 * serialization through object.
 */
using UnityEngine;
//--------------------------------------------------

namespace GameData
{
	public interface IDataBase
	{
		int ContentIndex { get; set; }
		void Init ( int Index );
		void Reset ();
		bool IsNew ();

		//----------------------------------------------------
		object Serialize ();
		void Deserialize ( object o );
	}
}
