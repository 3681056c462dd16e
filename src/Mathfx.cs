using System;

/// <summary>
/// Easing curves from start to end; value runs from 0 to 1.
/// </summary>
public static class Mathfx
{
	public static float easeOutQuad(float start, float end, float value)
	{
		end -= start;
		return -end * value * (value - 2) + start;
	}

	/// <summary>
	/// Overshoots and springs back, settling on end at value 1.
	/// </summary>
	public static float easeOutElastic(float start, float end, float value)
	{
		end -= start;
		if (value <= 0) return start;
		if (value >= 1) return start + end;
		float p = 0.3f;
		float s = p / 4;
		return end * MathF.Pow(2, -10 * value) * MathF.Sin((value - s) * (2 * MathF.PI) / p) + end + start;
	}
}
