/*
 * Runs TFlash_Text for 30 frames and counts the fully opaque ones: a fade over the last fifth
 * costs about 6 of the 30, so 23 to 25 stay at alpha 1; after Show(false) the text ends opaque.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TFlash_Text_Tests : TGame_Test
{
	[Fact]
	public void Flash_text_fades_in_the_last_fifth_of_each_period_and_stays_when_stopped()
	{
		GameObject go = new GameObject("Flash");
		Text text = go.AddComponent<Text>();
		TFlash_Text flash = go.AddComponent<TFlash_Text>();
		flash.Show(true);
		List<float> alphas = new List<float>();
		for (int i = 0; i < 30; i++) {
			Host.Frame();
			alphas.Add(text.color.a);
		}
		Assert.InRange(alphas.FindAll(a => a == 1f).Count, 23, 25);
		Assert.Contains(alphas, a => a < 0.5f);
		flash.Show(false);
		Host.Run(1);
		Assert.Equal(1f, text.color.a);
	}
}
