// Each test starts from a freshly loaded scene, a fresh save folder and its own stand-in server on
// 127.0.0.1, and plays through the Player's commands.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TGame_Test : IDisposable
{
	protected WebApplication Server;
	protected string Server_Url;
	protected List<TEventArgs> Events = new List<TEventArgs>();

	protected TGame_Test()
	{
		// Port 0 lets the system pick a free port, and the bound address is known only after
		// StartAsync, so Server_Url is read from Server.Urls afterwards.
		Server = GameServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
		Server.StartAsync().GetAwaiter().GetResult();
		Server_Url = Server.Urls.First() + "/";
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server_Url);
		// A new GUID folder for each test keeps one test's saves out of the next.
		Application.temporaryCachePath = Path.Combine(Path.GetTempPath(), "EscapeRoomTests", Guid.NewGuid().ToString("N"));
		// These statics outlive a test, so each is reset before TPlayer.Start; the shared statics
		// are also why the assembly turns off parallel tests.
		PlayerPrefs.DeleteAll();
		TSend_Cmd.Session_Id = string.Empty;
		TEventArgs.EventQueue.Clear();
		TUsers.Instance.Clear();
		THelper.Remove_AD_Flag0 = false;
		TText_Datas.Instance.Init();
		TEventArgs.OnEventArgs += Record;
		TPlayer.Start();
	}

	void Record(TEventArgs e) => Events.Add(e);

	public void Dispose()
	{
		// Without this, the static event would keep every earlier fixture's Record alive and keep
		// filling its list.
		TEventArgs.OnEventArgs -= Record;
		Host.Reset();
		Server.StopAsync().GetAwaiter().GetResult();
	}

	protected static string Do(string command) => TPlayer.Do(command);

	/// <summary>
	/// Inside the test classes this property hides UnityEngine.Screen; it is null while TScreens is
	/// not active.
	/// </summary>
	protected static string Screen => TScreens.Is_Active ? TScreens.Instance.Open_Name : null;

	// Every command in turn; the view after the last one.
	protected static string Play(params string[] commands)
	{
		// With no commands the result is null.
		string view = null;
		foreach (string c in commands) view = Do(c);
		return view;
	}

	protected static string New_Game()
	{
		Do("wait 1");
		// Leaves the game at view 17-01 with the mission paper put away.
		return Play("press Start_Game_Button", "click Parper", "click Mission_Paper");
	}

	// Another player's login and clears, straight to the server.
	protected JsonObject Post(string session, JsonObject cmd)
	{
		using HttpClient client = new HttpClient();
		FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> {
			["AppId"] = "TPlayEscapeRoom01", ["Session_Id"] = session, ["Cmd"] = cmd.ToJsonString() });
		// Blocks on .Result; the reply body is zlib data and is inflated before the JSON is
		// parsed.
		byte[] body = client.PostAsync(Server_Url, form).Result.Content.ReadAsByteArrayAsync().Result;
		using StreamReader r = new StreamReader(new ZLibStream(new MemoryStream(body), CompressionMode.Decompress));
		return JsonNode.Parse(r.ReadToEnd()).AsObject();
	}

	protected string Other_Player(string device, int ending, float play_time)
	{
		JsonObject login = Post("", new JsonObject { ["Cmd_ID"] = "TClient_Service", ["Job_ID"] = "TReq_Login", ["Device_Id"] = device });
		string session = (string)login["Cmd"]["Session_Id"];
		// A play time of zero or less leaves the other player logged in with no clear.
		if (play_time > 0)
			Post(session, new JsonObject { ["Cmd_ID"] = "TTitle_Service", ["Job_ID"] = "TReq_Update_LeaderBoard", ["Ending"] = ending, ["Play_Time"] = play_time });
		return session;
	}
}
