/*
 * Small helpers the screens and game data share: number text, slot numbers from object names,
 * chance rolls and sizing a collider to its sprite.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

namespace GameHelper
{
	public static class Local
	{
		/// <summary>
		/// Display text of a count. With bBreak the digits are grouped by thousands ("1,234,567"),
		/// without it they are plain ("1234567").
		/// </summary>
		public static string NumberBreak(long Value, bool bBreak = true)
		{
			return bBreak ? Value.ToString("N0", CultureInfo.InvariantCulture) : Value.ToString(CultureInfo.InvariantCulture);
		}

		public static string IntToAsNumber(int Value)
		{
			return Value.ToString("N0", CultureInfo.InvariantCulture);
		}

		public static string LongToAsNumber(long Value)
		{
			return Value.ToString("N0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The digits in an object name as a number ("Slot3" → 3, "SlotAccept12" → 12); 0 when the
		/// name holds none.
		/// </summary>
		public static int GetRegexReplace(string Name)
		{
			if (string.IsNullOrEmpty(Name))
				return 0;

			string Digits = Regex.Replace(Name, "[^0-9]", string.Empty);
			int Result;
			return int.TryParse(Digits, NumberStyles.None, CultureInfo.InvariantCulture, out Result) ? Result : 0;
		}

		/// <summary>
		/// True with a chance of Percent in Range (GetProbability(100, 30) is true 30% of the time).
		/// </summary>
		public static bool GetProbability(int Range, int Percent)
		{
			if (Percent <= 0 || Range <= 0)
				return false;

			return UnityEngine.Random.Range(0, Range) < Percent;
		}

		/// <summary>
		/// Fits a box collider to the sprite's local bounds (other collider kinds are left as they are).
		/// </summary>
		public static void SetBoxSizeBySpriteRender(SpriteRenderer Renderer, Collider2D Collider)
		{
			BoxCollider2D Box = Collider as BoxCollider2D;
			if (Renderer == null || Box == null || Renderer.sprite == null)
				return;

			Bounds SpriteBounds = Renderer.sprite.bounds;
			Box.size = new Vector2(SpriteBounds.size.x, SpriteBounds.size.y);
			Box.offset = new Vector2(SpriteBounds.center.x, SpriteBounds.center.y);
		}
	}
}
