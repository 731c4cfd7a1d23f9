/*
 * A reusable "mm:ss" / "hh:mm:ss" formatter for labels updated every frame.
 */
using System.Text;

namespace GameHelper
{
	public class GameTime
	{
		private readonly StringBuilder Builder = new StringBuilder(16);

		/// <summary>
		/// Seconds as text, as TimeDisplay.GetTimeText gives it (125 → "02:05").
		/// </summary>
		public string GetTimeText(long Seconds)
		{
			Builder.Length = 0;
			return TimeDisplay.GetTimeText(Seconds, Builder);
		}
	}
}
