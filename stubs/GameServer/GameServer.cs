// Stand-in for the game's server: one POST endpoint at "/" taking the form fields AppId,
// Session_Id, Cmd (a command's JSON) and an optional file ImageData, answering zlib-compressed
// JSON. Users, sessions, pictures and clears live in memory; every answer is computed from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public class GameServer
{
	class TUser_Rec
	{
		public int Id;
		public string Device_Id, NickName, Image_Url = "", Country, Login_DateTime, Update_DateTime;
		public float Play_Time0, Play_Time1;
		public bool Escaped => Play_Time0 > 0 || Play_Time1 > 0;
		public float Best => Play_Time0 > 0 && Play_Time1 > 0 ? Math.Min(Play_Time0, Play_Time1) : Math.Max(Play_Time0, Play_Time1);
	}

	readonly List<TUser_Rec> FUsers = new List<TUser_Rec>();
	readonly Dictionary<string, TUser_Rec> FSessions = new Dictionary<string, TUser_Rec>();
	readonly Dictionary<int, byte[]> FImages = new Dictionary<int, byte[]>();

	public static void Main(string[] args)
	{
		WebApplication app = Build(args);
		app.Run();
	}

	// Builds the server; the caller starts it (tests: on a free loopback port).
	public static WebApplication Build(string[] args)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		GameServer server = new GameServer();
		app.MapPost("/", (Func<HttpContext, Task<IResult>>)(ctx => server.OnPost(ctx)));
		app.MapGet("/image/{id:int}", (Func<int, IResult>)(id =>
			server.FImages.TryGetValue(id, out byte[] b) ? Results.Bytes(b, "application/octet-stream") : Results.NotFound()));
		return app;
	}

	static string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

	async Task<IResult> OnPost(HttpContext ctx)
	{
		IFormCollection form = await ctx.Request.ReadFormAsync();
		JsonObject cmd = JsonNode.Parse(form["Cmd"].ToString()).AsObject();
		string cmd_id = (string)(cmd["Cmd_ID"] ?? cmd["Cmd_Id"]);
		string job_id = (string)(cmd["Job_ID"] ?? cmd["Job_Id"]);
		JsonObject reply = new JsonObject { ["Error"] = false, ["Error_Message"] = null, ["Cmd_Id"] = cmd_id, ["Job_Id"] = job_id.Replace("TReq_", "TRet_") };
		JsonObject ret;
		lock (this) {
			FSessions.TryGetValue(form["Session_Id"].ToString(), out TUser_Rec user);
			if (job_id == "TReq_Login") {
				ret = Login(cmd);
			} else if (user == null) {
				ret = null;
				reply["Error_Message"] = "unknown session";
			} else {
				ret = Answer(job_id, cmd, user, form.Files["ImageData"], ctx.Request);
				if (ret == null) reply["Error_Message"] = "unknown job " + job_id;
			}
		}
		if (ret == null) reply["Error"] = true;
		else reply["Cmd"] = ret;
		return Results.Bytes(Compress(reply.ToJsonString()), "application/octet-stream");
	}

	static byte[] Compress(string text)
	{
		using MemoryStream ms = new MemoryStream();
		using (ZLibStream z = new ZLibStream(ms, CompressionLevel.Optimal)) {
			byte[] b = Encoding.UTF8.GetBytes(text);
			z.Write(b, 0, b.Length);
		}
		return ms.ToArray();
	}

	JsonObject Login(JsonObject cmd)
	{
		string device = (string)cmd["Device_Id"];
		TUser_Rec user = FUsers.FirstOrDefault(u => u.Device_Id == device);
		if (user == null) {
			user = new TUser_Rec { Id = 1001 + FUsers.Count, Device_Id = device, Country = RegionInfo.CurrentRegion.TwoLetterISORegionName };
			FUsers.Add(user);
		}
		string nick = (string)cmd["Binding_NickName"];
		user.NickName = string.IsNullOrEmpty(nick) ? (user.NickName ?? "Guest" + user.Id) : nick;
		user.Login_DateTime = Now();
		string session = Guid.NewGuid().ToString("N");
		FSessions[session] = user;
		return new JsonObject {
			["Session_Id"] = session, ["User_Data"] = User_Data(user), ["Admin_Flag"] = false, ["Hints"] = 0,
			["Item_No_ary"] = new JsonArray(), ["Remove_AD_Flag"] = 0, ["Remove_AD_Time"] = 0, ["Remove_AD_Day"] = 0, ["Select_Item_No"] = 0,
		};
	}

	JsonObject Answer(string job_id, JsonObject cmd, TUser_Rec user, IFormFile image, HttpRequest req)
	{
		switch (job_id) {
		case "TReq_User_Data":
			TUser_Rec other = FUsers.FirstOrDefault(u => u.Id == (int)cmd["UId"]);
			return new JsonObject { ["User_Data"] = other == null ? null : User_Data(other) };
		case "TReq_Update_ProFile":
			user.NickName = (string)cmd["NickName"] ?? user.NickName;
			if (image != null) {
				using MemoryStream ms = new MemoryStream();
				image.CopyTo(ms);
				FImages[user.Id] = ms.ToArray();
				user.Image_Url = string.Format("{0}://{1}/image/{2}", req.Scheme, req.Host, user.Id);
			}
			return new JsonObject { ["User_Data"] = User_Data(user) };
		case "TReq_Update_LeaderBoard":
			float time = (float)cmd["Play_Time"];
			if ((int)cmd["Ending"] == 0) {
				if (user.Play_Time0 <= 0 || time < user.Play_Time0) user.Play_Time0 = time;
			} else if (user.Play_Time1 <= 0 || time < user.Play_Time1) {
				user.Play_Time1 = time;
			}
			user.Update_DateTime = Now();
			return Title_Data(user);
		case "TReq_Title_Data":
			return Title_Data(user);
		case "TReq_LeaderBoard_Data":
			int idx = (int)cmd["Idx"];
			List<TUser_Rec> ranks = Ranks();
			return new JsonObject { ["Idx"] = idx, ["Rank_Data"] = idx >= 0 && idx < ranks.Count ? Rank(ranks, ranks[idx]) : null };
		}
		return null;
	}

	// Users who escaped, by their best time, then the others by id.
	List<TUser_Rec> Ranks() =>
		FUsers.Where(u => u.Escaped).OrderBy(u => u.Best).ThenBy(u => u.Id).Concat(FUsers.Where(u => !u.Escaped).OrderBy(u => u.Id)).ToList();

	JsonObject Title_Data(TUser_Rec user)
	{
		List<TUser_Rec> ranks = Ranks();
		return new JsonObject {
			["Total_LeaderBoard_User_Count"] = FUsers.Count,
			["Total_LeaderBoard_User_Pass_Count"] = FUsers.Count(u => u.Escaped),
			["Owner_LeaderBoard_User_Data"] = Rank(ranks, user),
		};
	}

	static JsonObject Rank(List<TUser_Rec> ranks, TUser_Rec u) => new JsonObject {
		["Idx"] = ranks.IndexOf(u), ["User_Data"] = User_Data(u), ["Play_Time0"] = u.Play_Time0, ["Play_Time1"] = u.Play_Time1, ["Update_DateTime"] = u.Update_DateTime,
	};

	static JsonObject User_Data(TUser_Rec u) => new JsonObject {
		["Id"] = u.Id, ["NickName"] = u.NickName, ["Image_Url"] = u.Image_Url, ["Country"] = u.Country, ["Login_DateTime"] = u.Login_DateTime,
	};
}
