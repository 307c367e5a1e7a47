/*
 * Fades a SpriteRenderer one step per call: AlfaIn subtracts value (default 0.25) from alpha and
 * AlfaOut adds it, each returning true once alpha reaches 0 or 1, so callers repeat until it does.
 */
using UnityEngine;

namespace GameUtilits
{
	public static class AlfaController
	{
		public static bool AlfaIn(SpriteRenderer sprite, float value = 0.25f)
		{
			Color currentColor = sprite.color;
			currentColor.a -= value;
			sprite.color = currentColor;

			if(currentColor.a <= 0)
			{
				return true;
			}

			return false;
		}

		public static bool AlfaOut(SpriteRenderer sprite, float value = 0.25f)
		{
			Color currentColor = sprite.color;
			currentColor.a += value;
			sprite.color = currentColor;

			if(currentColor.a >= 1)
			{
				return true;
			}

			return false;
		}
	}
}
