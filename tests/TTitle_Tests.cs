// Jobs that start from the title: login, no server, leaderboard, options, exit, support us, the
// page buttons, client calls and ads.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the title through TGame_Test, with a local server behind the client.
/// </summary>
public class TTitle_Tests : TGame_Test
{
	[Fact]
	public void Start_logs_in_and_shows_the_menu_with_the_player_counts()
	{
		string view = Do("wait 1");
		Assert.Contains("[Title_Menu_Plane] Start | Continue | Exit | Support us | Leaderboard | Options | 1 players / 0 escaped", view);
		Assert.Contains("ad: banner shown", view);
		// The first login on an empty server creates user 1001.
		Assert.Equal(1001, TUsers.Instance.Owner.Id);
	}

	[Fact]
	public void Without_a_server_the_timeout_message_quits()
	{
		// Stopping the server before the first wait makes the login time out, and OK quits the
		// application.
		Server.StopAsync().GetAwaiter().GetResult();
		string view = Do("wait 1");
		Assert.Contains("[Message_Window] Connection timed out. Return to the title? | Yes", view);
		Do("press Message_Window/OK_Button");
		Assert.True(Application.IsQuit);

		// A reply that cannot be read is a lost connection too.
		WebApplication other = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" });
		other.MapPost("/", () => "not compressed");
		other.StartAsync().GetAwaiter().GetResult();
		// TPlayer.Start picks up GAME_SERVER_URL, so the restart talks to the plain-text server.
		System.Environment.SetEnvironmentVariable("GAME_SERVER_URL", other.Urls.First() + "/");
		TPlayer.Start();
		Assert.Contains("[Message_Window] Connection timed out.", Do("wait 1"));
		other.StopAsync().GetAwaiter().GetResult();
	}

	[Fact]
	public void Leaderboard_fetches_rows_puts_own_rank_on_top_selects_and_closes()
	{
		// Two earlier players take ids 1001 and 1002, so the owner becomes Guest1003.
		Other_Player("device-a", 0, 50f);
		Other_Player("device-b", 1, 30f);
		Assert.Contains("3 players / 2 escaped", Do("wait 1"));
		string view = Play("press LeaderBoard_Button", "wait 1");
		// Guest1002's 30 seconds ranks first, ahead of Guest1001's 50, so shorter times rank
		// higher; the owner's own row is also shown on top.
		Assert.Contains("[LeaderBoard_Window] 3 | Guest1003 | You | 1st | Guest1002 | ② 00:30<size=8>.00</size>", view);
		Assert.Contains("2nd | Guest1001 | ① 00:50<size=8>.00</size>", view);
		Assert.Contains("3rd | Guest1003", view);
		Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(1, TLeaderBoard_Datas.Instance.Get_By_Idx(i).Flag));
		// Pressing a cell selects row 0.
		Do("press TLeaderBoard_User_CellView");
		Assert.Same(TLeaderBoard_Datas.Instance.Get_By_Idx(0), TLeaderBoard_User_Page.Select_Data);
		Assert.Contains("[Title_Menu_Plane]", Do("key escape"));
		Assert.False(TLeaderBoard_Window.Is_Active);
	}

	[Fact]
	public void Options_relabel_the_title_and_return_to_the_game()
	{
		Do("wait 1");
		Assert.Contains("[Options_Window] English | 简体中文 | 繁體中文", Do("press Options_Button"));
		// The labels change only after the options window closes and the next wait.
		Play("press ChineseSimplified_Button", "press Options_Window/Close_Button");
		Assert.Contains("[Title_Menu_Plane] 开始 | 继续 | 结束 | 支持我们 | 排行榜 | 选项 | 1 名玩家 / 0 人逃脱", Do("wait 1"));
		Play("press Start_Game_Button", "press Item_Options_Button");
		// While options is open during play there is no current screen; escape returns to the
		// default view "17-00".
		Assert.Null(Screen);
		Play("key escape", "wait 1");
		Assert.Equal("17-00", Screen);
		Assert.False(TOptions_Window.Is_Active);
	}

	[Fact]
	public void Exit_from_the_title_asks_first()
	{
		Do("wait 1");
		Assert.Contains("[Message_Window] Do you want to quit? | Yes | No", Do("press ExitGame_Button"));
		Do("press Message_Window/Cancel_Button");
		Assert.False(TMessage_Window.Is_Active);
		// Escape on the title raises the same quit question as the Exit button.
		Assert.Contains("[Message_Window] Do you want to quit?", Do("key escape"));
		Do("press Message_Window/OK_Button");
		Assert.True(Application.IsQuit);
	}

	[Fact]
	public void Support_us_shows_the_rewarded_ad_then_the_toast()
	{
		Do("wait 1");
		Assert.Contains("[Message_Window] Watch an ad? | No | Yes", Do("press Support_US_Button"));
		string view = Do("press Message_Window/Cancel_Button");
		Assert.Contains("ad: rewardedVideo", view);
		Assert.Contains("[Message_Toast] You have reached today's limit of ads.", view);
		// The toast is gone within five seconds.
		Assert.DoesNotContain("Message_Toast", Do("wait 5"));
	}

	[Fact]
	public void Page_buttons_open_their_urls()
	{
		Do("wait 1");
		Assert.Contains("url: https://www.facebook.com/examplegamesapp/", Do("press Kingformation_Button"));
		Do("press Start_Game_Button");
		Assert.Contains("url: https://www.facebook.com/sample.studio.page/", Do("press Item_Kingformation_Button"));
	}

	[Fact]
	public void Client_calls_reach_the_server_and_pictures_go_through_the_cache()
	{
		// The extra player takes id 1001, so the owner here is 1002.
		Other_Player("device-x", 0, 0);
		Do("wait 1");
		byte[] picture = { 1, 2, 3, 4 };
		TClient.Instance.Req_Update_ProFile("Neo", 1, picture);
		Do("wait 0");
		Assert.Equal(1002, Events.Single(e => e.ID == TEventArgs.IDs.Ret_Update_ProFile).Get<int>("UId"));
		Assert.Equal("Neo", TUsers.Instance.Owner.NickName);
		Assert.EndsWith("/image/1002", TUsers.Instance.Owner.Image_Url);

		// The first lookup returns null and starts a fetch; after the wait the user is cached and
		// answers at once.
		Assert.Null(TUsers.Instance.Get_From_WWW(1001));
		Do("wait 0");
		Assert.Equal("Guest1001", Events.Single(e => e.ID == TEventArgs.IDs.Ret_User_Data).Get<TUser>("Data").NickName);
		Assert.Equal("Guest1001", TUsers.Instance.Get_From_WWW(1001).NickName);

		Play("press LeaderBoard_Button", "wait 1");
		// The leaderboard title cell shows the very Sprite instance held in the cache.
		Sprite cached = TClient.Instance.Get_Url_Sprite(TUsers.Instance.Owner.Image_Url);
		Assert.NotNull(cached);
		Assert.Contains(Object.FindObjectOfType<TLeaderBoard_Title_CellView>().GetComponentsInChildren<Image>(), i => i.sprite == cached);
	}

	[Fact]
	public void Interstitial_ads_show_at_most_every_two_minutes_and_never_once_removed()
	{
		Do("wait 121");
		// After 121 seconds a focus shows the interstitial, and a second focus right away shows
		// none.
		Assert.Contains("ad: video", Do("focus"));
		Assert.DoesNotContain("ad: video", Do("focus"));
		Play("press Start_Game_Button", "press Item_Back_Button", "press Message_Window/OK_Button", "wait 121");
		Assert.Contains("ad: video", Play("press Continue_Game_Button"));
		// Once ads are removed, no interstitial appears even after the interval passes.
		THelper.Remove_AD_Flag0 = true;
		Do("wait 121");
		Assert.DoesNotContain("ad: video", Do("focus"));
	}
}
