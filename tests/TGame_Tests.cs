// Jobs played in the rooms: new game, continue, moving, items, wrong taps, puzzles, the TV, the
// mission paper, both endings, back to the title and the play-time clock.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TGame_Tests : TGame_Test
{
	[Fact]
	public void New_game_starts_in_17_and_offers_start_over_when_a_save_exists()
	{
		Do("wait 1");
		Assert.Contains("items: none", Do("press Start_Game_Button"));
		Assert.Equal("17-00", Screen);
		// Picking up the mug and leaving through the quit message leaves a save behind, so Start
		// now asks first.
		Play("click Parper", "click Mission_Paper", "click Mug_Cup", "press Item_Back_Button", "press Message_Window/OK_Button");
		Assert.Contains("[Message_Window] A saved game exists. | Start over | Continue", Do("press Start_Game_Button"));
		// OK means Start over: the items are empty again and play restarts at 17-00.
		Assert.Contains("items: none", Do("press Message_Window/OK_Button"));
		Assert.Equal("17-00", Screen);
	}

	[Fact]
	public void Continue_reopens_the_saved_view_after_a_restart()
	{
		New_Game();
		Do("click Mug_Cup");
		// Clearing the session and starting the player again stands for a restart of the app; the
		// save folder and PlayerPrefs are not cleared, so Continue finds the save.
		TSend_Cmd.Session_Id = string.Empty;
		TPlayer.Start();
		Do("wait 1");
		Assert.Contains("items: 0:mug cup", Do("press Continue_Game_Button"));
		Assert.Equal("17-02", Screen);
	}

	[Fact]
	public void Moving_between_views_follows_the_game_state()
	{
		New_Game();
		Play("click Down_Button", "click Left_Button");
		Assert.Equal("00-00", Screen);
		// The switch clicks change where Down leads: the first pair gives 00-04, and two more lead
		// back to 00-00, so the way follows the switch's state rather than the count of clicks.
		Play("click Light_Switch", "click Light_Switch", "click Down_Button");
		Assert.Equal("00-04", Screen);
		Play("click Light_Switch", "click Light_Switch", "click Down_Button");
		Assert.Equal("00-00", Screen);
		Play("click Right_Button", "click Right_Button", "click TrashCan", "click PowerSwitch", "click Down_Button");
		Assert.Equal("08-00", Screen);
	}

	[Fact]
	public void Items_are_picked_up_selected_opened_and_combined()
	{
		New_Game();
		Play("click Mug_Cup", "click Down_Button", "click Left_Button", "click Left_Button", "click Clock",
			"click Right_Button", "click Right_Button", "click Right_Button", "click Right_Button", "click Right_Button", "click Cabinet_5");
		Assert.Contains("items: 0:mug cup, 1:clock, 2:remote control", Do("click RemoteControl"));
		// Slots are numbered from 0, and a star marks the selected one; pressing a selected slot
		// again opens its info plane.
		Assert.Contains("1*:clock", Do("press Button1"));
		Assert.Contains("[Item_Info_Plane] Clock", Do("press Button1"));
		// Three presses on the info plane's icon turn the clock into a battery in the same slot.
		string view = Play("press Icon_Button", "press Icon_Button", "press Icon_Button");
		Assert.Contains("[Item_Info_Plane] Battery", view);
		Assert.Contains("items: 0:mug cup, 1:battery, 2:remote control", view);
		Assert.DoesNotContain("Item_Info_Plane", Do("press Cancel_Button"));
		// The battery and the remote are combined through the remote's info plane: afterwards slot
		// 1 is empty and selected, and RemoteControl_Item reads 2.
		Play("press Button2", "press Button2", "press Icon_Button", "press Icon_Button", "press Button1");
		Assert.Contains("items: 0:mug cup, 1*:empty, 2:remote control", Do("press Icon_Button"));
		Assert.Equal(2, TGameData.Instance.RemoteControl_Item);
	}

	[Fact]
	public void Wrong_item_or_empty_tap_gives_circles_locked_or_error_sound()
	{
		New_Game();
		Play("click Mug_Cup", "click Down_Button", "click Left_Button", "press Button0");
		// With the mug in slot 0 selected, the door still answers with the locked sound.
		Assert.Contains("sound: Door_Locked_AudioClip", Do("click Door"));
		// The tap near the right edge of the 1080-pixel-wide screen hits nothing, and an empty tap
		// answers with three circles.
		Assert.Contains("[Circles] 3 circles", Do("tap 1060 400"));
		Play("click Left_Button", "click Left_Button", "click PassWord_Pad");
		// Enter on the password pad, with nothing typed, plays the error sound.
		Assert.Contains("sound: Error_AudioClip", Do("click Enter_Button"));
	}

	[Fact]
	public void Puzzles_open_their_way_in_the_walkthrough()
	{
		Do("wait 1");
		// Blank lines and lines starting with # are notes and are not played.
		string[] lines = File.ReadAllLines("walkthrough.txt").Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
		// Every command before the first press Escape_Plane is played in order, keeping the view
		// and the screen after each one; the checks below only ask that each named step lands on
		// its screen somewhere in the run.
		var seen = lines.TakeWhile(l => !l.StartsWith("press Escape_Plane")).Select(l => (l, view: Do(l), screen: Screen)).ToList();
		Assert.Contains(("click OK_Button", "07-03"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("click SW_01", "08-07"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("click Water_Bottle_Area", "16-06"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("click Light_Switch", "00-02"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("click Light_Switch", "14-07"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("wait 3", "11-01"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("wait 3", "14-04"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains(("click SecurityBox", "13-03"), seen.Select(s => (s.l, s.screen)));
		Assert.Contains("[Escape_Plane] Take the secret passage", seen.Last().view);
	}

	[Fact]
	public void The_tv_shows_the_password_only_through_the_glasses()
	{
		New_Game();
		// The state up to the TV is set directly instead of played: the mug, the door light, two
		// Set_Item calls and the remote's state.
		TGameData.Instance.Mug_Cup_Item = 5;
		TGameData.Instance.Door_Light = 0;
		TItem_Plane.Instance.Set_Item(-1, 7);
		TItem_Plane.Instance.Set_Item(-1, 9);
		TGameData.Instance.RemoteControl_Item = 2;
		Play("press Button1", "press Button1", "press Icon_Button");
		Assert.Equal("04-02", Screen);
		Assert.Contains("[RemoteControl_Plane] Ch 027", Play("press Num_0_Button", "press Num_2_Button", "press Num_7_Button", "press Enter_Button"));
		Assert.Equal(0, TGameData.Instance.Show_Chamber_Door_Password);
		// Show_Chamber_Door_Password turns from 0 to 1 only after LCD is clicked with slot 0
		// selected and a second has passed.
		Play("press Button0", "click LCD", "wait 1");
		Assert.Equal(1, TGameData.Instance.Show_Chamber_Door_Password);

		// A digit, Enter or Clear ends a running flash and shows the channel it may have hidden.
		Text channel = THelper.Get_Component<Text>("Channel_Text");
		// The channel keeps three digits, and each digit shifts in from the right: from 027, 1
		// gives 271 and 2 gives 712, which Enter then shows.
		Play("press Num_1_Button", "wait 2.6", "press Num_2_Button", "wait 3");
		Assert.Equal(Color.red, channel.color);
		while (channel.gameObject.activeSelf) Host.Frame();
		Assert.Contains("[RemoteControl_Plane] Ch 712", Do("press Enter_Button"));
		Play("press Num_3_Button", "wait 3");
		while (channel.gameObject.activeSelf) Host.Frame();
		Assert.Contains("[RemoteControl_Plane] Ch 000", Do("press Clr_Button"));
	}

	[Fact]
	public void The_mission_paper_shows_then_fades_before_the_room_answers()
	{
		Do("wait 1");
		Do("press Start_Game_Button");
		Assert.Contains("sound: Show_Mission_Paper_AudioClip", Do("click Parper"));
		// Clicking the paper shows it and sets Mission_Paper_Item to 1; while the paper shows, the
		// mug click leaves the view at 17-01.
		Assert.Equal(1, TGameData.Instance.Mission_Paper_Item);
		Do("click Mug_Cup");
		Assert.Equal("17-01", Screen);
		Play("click Mission_Paper", "click Mug_Cup");
		// Once the paper is clicked away, the same mug click moves to 17-02.
		Assert.Equal("17-02", Screen);
	}

	[Fact]
	public void Both_endings_report_the_time_and_show_it_on_the_leaderboard()
	{
		New_Game();
		// Door is set to 1 directly, so the first ending comes from a single click on the door.
		TGameData.Instance.Door = 1;
		Play("click Down_Button", "click Left_Button");
		Assert.Contains("[Escape_Plane] Open the door", Do("click Door"));
		Do("press Escape_Plane/OK_Button");
		Assert.True(TCongratulations_Plane.Is_Active);
		Assert.Contains("① ", Play("press Congratulations_Plane/OK_Button", "wait 1"));
		Assert.Contains("1 players / 1 escaped", Play("press LeaderBoard_Window/Close_Button", "wait 1"));

		// Time added while the screens fade out after a clear leaves a save behind: start over.
		Play("press Start_Game_Button", "press Message_Window/OK_Button", "click Parper", "click Mission_Paper");
		TGameData.Instance.SecurityBox = 2;
		Play("click Down_Button", "click SecurityBox");
		Assert.Contains("[Escape_Plane] Take the secret passage", Do("click SecurityBox"));
		Play("press Escape_Plane/OK_Button");
		string view = Play("press Congratulations_Plane/Close_Button", "wait 1");
		// One row, 1st for Guest1001, must hold both ① and ②, so the second clear adds to the same
		// player's row rather than making a new one.
		Assert.Matches(@"1st \| Guest1001 \| ① [^|]+\| ② ", view);
		Assert.DoesNotContain("ad: rewardedVideo", view);
	}

	[Fact]
	public void Back_to_the_title_from_the_game_asks_first()
	{
		New_Game();
		// Item_Back_Button and the Escape key both ask before leaving; Cancel keeps 17-01, and OK
		// goes to the title, where no screen is active.
		Assert.Contains("[Message_Window] Do you want to quit? | Yes | No", Do("press Item_Back_Button"));
		Do("press Message_Window/Cancel_Button");
		Assert.Equal("17-01", Screen);
		Assert.Contains("[Message_Window] Do you want to quit?", Do("key escape"));
		Assert.Contains("[Title_Menu_Plane] Start | Continue", Do("press Message_Window/OK_Button"));
		Assert.Null(Screen);
	}

	[Fact]
	public void The_play_time_clock_runs_in_the_item_bar_and_stops_once_escaped()
	{
		New_Game();
		float before = TGameData.Instance.Play_Time;
		Assert.Contains("[Item_Plane] 00", Do("wait 2"));
		Assert.InRange(TGameData.Instance.Play_Time - before, 2.9f, 3.1f);
		TGameData.Instance.Door = 1;
		Play("click Down_Button", "click Left_Button", "click Door", "press Escape_Plane/OK_Button", "wait 2");
		// After the escape and two more seconds, no save file is left.
		Assert.False(TGameData.Instance.Have_Save_File());
	}
}
