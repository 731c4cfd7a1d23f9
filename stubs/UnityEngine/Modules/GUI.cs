// Stand-in for UnityEngine's immediate-mode GUI and GUIStyle (Unity engine is not available here).
// Nothing is drawn; a TextField takes the text the host typed this frame (Input.inputString).
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;

		public GUIStyle() { }
	}

	public static class GUI
	{
		/// <summary>
		/// The text with this frame's typed characters applied: backspace removes one, return and
		/// newline are not text, and the result is cut to maxLength (when positive).
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			string typed = Input.inputString;
			if (string.IsNullOrEmpty(typed)) return text;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(text ?? string.Empty);
			foreach (char ch in typed)
			{
				if (ch == '\b')
				{
					if (sb.Length > 0) sb.Length -= 1;
				}
				else if (ch != '\n' && ch != '\r')
				{
					sb.Append(ch);
				}
			}
			if (maxLength > 0 && sb.Length > maxLength) sb.Length = maxLength;
			return sb.ToString();
		}
	}
}
