namespace GameHelper
{
	public static class ConvertGeneric
	{
		public static System.Collections.Generic.List<TValue> ConvertList<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> _dic)
		{
			// A null or empty dictionary gives null, not an empty list.
			if (_dic != null && _dic.Count > 0)
			{
				return System.Linq.Enumerable.ToList<TValue>(_dic.Values);
			}
			return null;
		}

		public static TValue RandomValueList<TValue>(System.Collections.Generic.IList<TValue> _list)
		{
			if (_list != null && _list.Count > 0)
			{
				int count = _list.Count;
				// Range(int, int) excludes its upper bound, so the index always falls in [0,
				// Count).
				return _list[UnityEngine.Random.Range(0, count)];
			}
			return default(TValue);
		}

		public static TValue RandomValueDic<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> _dic)
		{
			// There is no empty check: an empty dictionary makes Range(0, 0) return 0, and
			// indexing list[0] then throws.
			System.Collections.Generic.List<TValue> list = System.Linq.Enumerable.ToList<TValue>(_dic.Values);
			int count = _dic.Count;
			return list[UnityEngine.Random.Range(0, count)];
		}

		/// <summary>
		/// Endless and lazy, with repeats allowed, so the caller must stop it. The values are
		/// copied on the first MoveNext, so later changes to the dictionary are not seen.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<TValue> RandomValuesDic<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> _dic)
		{
			System.Collections.Generic.List<TValue> list = System.Linq.Enumerable.ToList<TValue>(_dic.Values);
			int count = _dic.Count;
			while (true)
			{
				yield return list[UnityEngine.Random.Range(0, count)];
			}
		}

		/// <summary>
		/// Returns a 2-byte length from BitConverter in machine byte order, then the UTF-8 bytes;
		/// on little-endian hardware "hi" gives [2, 0, 'h', 'i']. A null Text throws in GetBytes.
		/// </summary>
		public static byte[] StringToBytes(string Text)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(Text);
			short length = (short)bytes.Length;
			byte[] buffer = new byte[length + 2];
			System.Array.Copy(System.BitConverter.GetBytes(length), 0, buffer, 0, 2);
			if (bytes.Length > 0)
			{
				System.Array.Copy(bytes, 0, buffer, 2, bytes.Length);
			}
			return buffer;
		}
	}
}
