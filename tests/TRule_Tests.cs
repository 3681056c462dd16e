// The rules, branches and error paths the jobs rest on.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through the Do and Play command strings of TGame_Test and reads raised
/// events from Events, so the assertions pin down the rules the game code must keep.
/// </summary>
public class TRule_Tests : TGame_Test
{
	[Fact]
	public void Open_picks_the_view_from_the_game_state()
	{
		// The one-second wait lets the start-up login finish before TGameData is changed.
		Do("wait 1");
		TGameData data = TGameData.Instance;
		(Action set, string name, string view)[] cases = {
			(() => data.Door = 1, "00", "00-03"),
			(() => { data.Door = 0; data.Door_Light = 0; }, "00", "00-04"),
			(() => data.Clock_Item = 1, "01", "01-01"),
			(() => data.SecurityBox = 2, "02", "02-01"),
			(() => { data.Full_Water = 1; data.Mug_Cup_Item = 3; }, "09", "09-10"),
			(() => { data.Full_Water = 0; data.Mug_Cup_Item = 2; }, "09", "09-09"),
			(() => { data.Full_Water = 2; data.Mug_Cup_Item = 4; }, "16", "16-08"),
			(() => data.Mug_Cup_Item = 1, "16", "16-05"),
			(() => { data.Chamber_Door_Light = 1; data.Safety_Box = 3; }, "14", "14-09"),
			(() => data.Chamber_Door_Light = 0, "14", "14-00"),
			(() => { }, "15", "15-00"),
			(() => { }, "03", "03-01"),
			(() => { data.Mission_Paper_Item = 1; data.Mug_Cup_Item = 0; }, "17", "17-01"),
			(() => { }, "08-05", "08-05"),
		};
		// The cases run in order on one shared TGameData, so each setter builds on earlier state:
		// the "00-04" case has to clear the Door set to 1 by the first case, and the "16-05" case
		// still sees Full_Water = 2 from the case before it.
		foreach (var c in cases) {
			c.set();
			TScreens.Instance.Open(c.name);
			// Open must store the resolved view both on TScreens and in TGameData; the last case
			// shows that a name already naming a full view comes back unchanged.
			Assert.Equal(c.view, TScreens.Instance.Open_Name);
			Assert.Equal(c.view, data.Open_Name);
		}
	}

	[Fact]
	public void Item_bar_takes_the_first_empty_slot_ignores_a_full_bar_and_clears_the_selection()
	{
		New_Game();
		TItem_Plane bar = TItem_Plane.Instance;
		// Items 1 to 10 fill every slot, so item 12 finds no empty slot and Index_Of_Item reports
		// -1.
		for (int i = 1; i <= 10; i++) bar.Set_Item(-1, i);
		bar.Set_Item(-1, 12);
		Assert.Equal(-1, bar.Index_Of_Item(12));
		// With items placed in order, the entry at index 9 is expected to read clock in the player
		// view.
		Assert.Contains("9:clock", TPlayer.View());
		TGameData.Instance.Select_Item_Idx = 3;
		// Clearing 6 leaves selection 3 alone, but clearing 4 resets it to -1.
		bar.Clr_Item(6);
		Assert.Equal(3, TGameData.Instance.Select_Item_Idx);
		bar.Clr_Item(4);
		Assert.Equal(-1, TGameData.Instance.Select_Item_Idx);
		// Item 12 lands at index 3, the lowest slot emptied above, which matches Clr_Item(4)
		// emptying index 3.
		bar.Set_Item(-1, 12);
		Assert.Equal(3, bar.Index_Of_Item(12));
	}

	[Fact]
	public void Print_timer_splits_minutes_seconds_and_hundredths_and_blinks_the_colon()
	{
		TItem_Plane bar = TItem_Plane.Instance;
		// 75.5 seconds splits as 1 minute, 15 seconds and 50 hundredths, with the hundredths in a
		// smaller size tag.
		Assert.Equal("01:15<size=8>.50</size>", bar.Print_Timer(75.5f, false));
		Assert.Equal("01:15<size=8>.50</size>", bar.Print_Timer(75.5f, true));
		// With blinking on, a fraction of .5 keeps the colon but .75 turns it into a space.
		Assert.Equal("01 15<size=8>.75</size>", bar.Print_Timer(75.75f, true));
		// 3660 seconds shows as 61 minutes, so minutes are not wrapped into hours.
		Assert.Equal("61:00<size=8>.00</size>", bar.Print_Timer(3660f, false));
	}

	[Fact]
	public void Event_queue_hands_events_on_in_order_only_when_drained()
	{
		TEventArgs first = new TEventArgs(TEventArgs.IDs.Ret_Login);
		first.Add("UId", 7);
		TEventArgs.EventQueue.Enqueue(first);
		TEventArgs.EventQueue.Enqueue(new TEventArgs(TEventArgs.IDs.Ret_Title_Data));
		// Enqueued events stay queued until TEventArgs.Update drains them, and then they arrive in
		// enqueue order.
		Assert.Empty(Events);
		TEventArgs.Update();
		Assert.Equal(new[] { TEventArgs.IDs.Ret_Login, TEventArgs.IDs.Ret_Title_Data }, Events.ConvertAll(e => e.ID));
		Assert.Equal(7, Events[0].Get<int>("UId"));
		// Reading a key that was never added gives null rather than throwing.
		Assert.Null(Events[0].Get("Missing"));
		// Adding a key that already exists throws, so an event carries at most one value per key.
		Assert.Throws<ArgumentException>(() => first.Add("UId", 8));
		Assert.Empty(TEventArgs.EventQueue);
	}

	static byte[] Zip(string json)
	{
		MemoryStream ms = new MemoryStream();
		// The using block closes the ZLibStream before ToArray, so the final compressed block and
		// checksum are in the buffer; MemoryStream.ToArray still works after the stream is closed.
		using (ZLibStream z = new ZLibStream(ms, CompressionLevel.Optimal)) z.Write(Encoding.UTF8.GetBytes(json));
		return ms.ToArray();
	}

	[Fact]
	public void Replies_are_routed_by_service_and_job_and_failures_disconnect()
	{
		Do("wait 1");
		TSend_Cmd send = THelper.Get_Component<TSend_Cmd>("Send_Cmd");
		// OnRcv_Cmd rejects an unknown service, an unknown job on a known service, and a reply
		// flagged as an error; only a matching service and job with a Cmd body returns true.
		Assert.False(send.OnRcv_Cmd(Zip("{\"Error\":false,\"Cmd_Id\":\"Nobody\",\"Job_Id\":\"TRet_Login\",\"Cmd\":{}}")));
		Assert.False(send.OnRcv_Cmd(Zip("{\"Error\":false,\"Cmd_Id\":\"TClient_Service\",\"Job_Id\":\"TRet_Update_Login\",\"Cmd\":{}}")));
		Assert.False(send.OnRcv_Cmd(Zip("{\"Error\":true,\"Cmd_Id\":\"TTitle_Service\",\"Job_Id\":\"TRet_Title_Data\"}")));
		Assert.True(send.OnRcv_Cmd(Zip("{\"Error\":false,\"Cmd_Id\":\"TTitle_Service\",\"Job_Id\":\"TRet_Title_Data\",\"Cmd\":"
			+ "{\"Total_LeaderBoard_User_Count\":5,\"Total_LeaderBoard_User_Pass_Count\":2,\"Owner_LeaderBoard_User_Data\":{\"Idx\":4}}}")));
		// Total_CC takes Total_LeaderBoard_User_Count, here 5.
		Assert.Equal(5, TLeaderBoard_Datas.Instance.Total_CC);
		Assert.Equal(4, TLeaderBoard_Datas.Instance.Owner_LeaderBoard_User_Data.Idx);
		Events.Clear();

		// The server refuses an unknown session id, and that must end as Ret_Disconnect.
		TSend_Cmd.Session_Id = "unknown";
		TTitle_Client.Instance.Req_Title_Data();
		Do("wait 0");
		Assert.Contains(Events, e => e.ID == TEventArgs.IDs.Ret_Disconnect);
		Events.Clear();

		// With the server stopped, a request must raise exactly one Ret_Disconnect.
		Server.StopAsync().GetAwaiter().GetResult();
		TTitle_Client.Instance.Req_Title_Data();
		Do("wait 0");
		Assert.Single(Events, e => e.ID == TEventArgs.IDs.Ret_Disconnect);
	}

	[Fact]
	public void Game_data_has_its_defaults_and_keeps_what_was_saved()
	{
		Do("wait 1");
		TGameData data = TGameData.Instance;
		// Before any save there is no file, and the defaults are Door_Light 1, view "17-00" and no
		// selected item.
		Assert.False(data.Have_Save_File());
		Assert.Equal(1, data.Door_Light);
		Assert.Equal("17-00", data.Open_Name);
		Assert.Equal(-1, data.Select_Item_Idx);
		Assert.Equal(0, data.Select_Item_No);
		data.Set_Item(2, 5);
		data.Play_Time = 12.5f;
		data.Select_Item_Idx = 2;
		// Setting the values writes this per-user file at once, with no explicit save call.
		string file = Path.Combine(Application.temporaryCachePath, "user", TUsers.Instance.Owner.Id.ToString(), "gamedata.txt");
		Assert.True(File.Exists(file));
		data.Init();
		// After Init reloads, index 2 holds item 5, so Select_Item_No is read from the selected
		// slot.
		Assert.Equal(5, data.Select_Item_No);
		Assert.Equal(12.5f, data.Play_Time);
		// Clear deletes the file as well as the values.
		data.Clear();
		Assert.False(File.Exists(file));
		Assert.False(data.Have_Save_File());
	}
}

public class TIniFile_Tests
{
	[Fact]
	public void Ini_file_round_trip_keeps_sections_and_line_breaks_and_gives_defaults()
	{
		// A fresh GUID name keeps parallel runs apart; loading a file that does not exist yet
		// leaves the ini empty.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
		IniFile ini = new IniFile();
		ini.Load(file);
		Assert.Null(ini.GetSection("GameData"));
		ini.SetKeyValue("GameData", "Door", "1");
		ini.SetKeyValue("GameData", "Play_Time", "12.5");
		// A value containing a newline must survive the save and load.
		ini.SetKeyValue("Menu", "1", "Two\nlines");
		ini.Save(file);

		IniFile read = new IniFile();
		read.Load(file);
		Assert.Equal(1, read.GetValue_AsInt("GameData", "Door", 0));
		Assert.Equal(12.5f, read.GetValue_AsFloat("GameData", "Play_Time", 0));
		Assert.Equal("Two\nlines", read.GetValue_AsString("Menu", "1", ""));
		Assert.Equal(7, read.GetValue_AsInt("GameData", "Missing", 7));
		// "Two\nlines" does not parse as an int, so the default 3 is returned.
		Assert.Equal(3, read.GetValue_AsInt("Menu", "1", 3));
		Assert.Equal("none", read.GetValue_AsString("Nothing", "1", "none"));
		read.RemoveAllSections();
		Assert.Null(read.GetSection("GameData"));
		File.Delete(file);
	}
}
