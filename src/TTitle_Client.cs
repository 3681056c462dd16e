/*
 * Wraps the title service's server traffic. The Req_ methods build command objects and pass them
 * to TSend_Cmd. Replies come back through OnCmdEvent, which the constructor registers under
 * Cmd_Id. Each reply is matched on its job id and deserialized from JSON, and its totals and owner
 * rank are written into the TLeaderBoard_Datas singleton before a TEventArgs with a matching ID is
 * returned. The only instance is created lazily by Instance, so the reply handler is registered
 * the first time a request is sent through it.
 */
#define DEBUG_MODE

using System;

using UnityEngine;

/**
* @brief ファトリーサーバータイトルクライアントクラス
*/
public class TTitle_Client
{
	private static TTitle_Client FInstance;

	/// <summary>
	/// Job names come in request/reply pairs. Only the TRet_ names are matched in OnCmdEvent; the
	/// TReq_ names travel inside outgoing commands.
	/// </summary>
	public class Job_Ids
	{
		public const string TReq_Title_Data      = "TReq_Title_Data";
		public const string TRet_Title_Data      = "TRet_Title_Data";
		public const string TReq_LeaderBoard_Data      = "TReq_LeaderBoard_Data";
		public const string TRet_LeaderBoard_Data      = "TRet_LeaderBoard_Data";
		public const string TReq_Update_LeaderBoard      = "TReq_Update_LeaderBoard";
		public const string TRet_Update_LeaderBoard      = "TRet_Update_LeaderBoard";
	}

    /// <summary>
    /// コマンドID定義
    /// </summary>
    public const string Cmd_Id = "TTitle_Service";

    /// <summary>
    /// コンストラクタ
    /// </summary>
	public TTitle_Client()
	{
		// Reply handling is tied to construction, so any further new TTitle_Client() would
		// register another handler beside the singleton's.
		TSend_Cmd.Add_OnCmdEvent(Cmd_Id, OnCmdEvent);
	}

    /// <summary>
    /// インスタンスを取得
    /// </summary>
    public static TTitle_Client Instance {
		get {
			if(FInstance == null) {
				// The first access builds the client and, with it, registers the reply handler.
				FInstance = new TTitle_Client();
			}
			return FInstance;
		}
	}

    /// <summary>
    /// サーバーからのコマンドを受信する
    /// </summary>
    /// <param name="_job_id">Job ID</param>
    /// <param name="_str">Command data</param>
    /// <returns>イベント情報</returns>
    public TEventArgs OnCmdEvent(string _job_id, string _str)
    {
        // Job ids not listed below, including every TReq_ id, leave ret null, so the caller gets
        // null for anything this client does not handle.
        TEventArgs ret = null;

		switch(_job_id) {
			case Job_Ids.TRet_Title_Data :
				ret = OnRet_Title_Data(_str);
				break;

			case Job_Ids.TRet_LeaderBoard_Data:
				ret = OnRet_LeaderBoard_Data(_str);
				break;

			case Job_Ids.TRet_Update_LeaderBoard:
				ret = OnRet_Update_LeaderBoard(_str);
				break;
		}

        return ret;
    }

	/// <summary>
	/// タイトルデータをリクエストする
	/// </summary>
	public void Req_Title_Data() 
	{
		TReq_Title_Data cmdWork = new TReq_Title_Data();

		TSend_Cmd.Send_Cmd(cmdWork);
	}

    /// <summary>
    /// タイトルデータを受けとる
    /// </summary>
    /// <param name="_str">Json data</param>
    /// <returns>イベント情報</returns>
    public TEventArgs OnRet_Title_Data(string _str)
    {
		// A reply that deserializes to null returns null before any leaderboard value is touched,
		// so the previous totals stay in place.
		var cmdWork = SimpleJson.SimpleJson.DeserializeObject<TRet_Title_Data>(_str);
		if (cmdWork == null) {
			return null;
		}

		//--
		TLeaderBoard_Datas.Instance.Total_CC  	= cmdWork.Total_LeaderBoard_User_Count;
		// Total_CC and Total_Pass_CC are later read by TTitle_Menu_Plane.Update_Language as the
		// two arguments of its leaderboard caption.
		TLeaderBoard_Datas.Instance.Total_Pass_CC 	= cmdWork.Total_LeaderBoard_User_Pass_Count;
		// The owner's rank record is converted by Decode_Data and replaces the stored one as a
		// whole.
		TLeaderBoard_Datas.Instance.Owner_LeaderBoard_User_Data = TLeaderBoard_Datas.Instance.Decode_Data(cmdWork.Owner_LeaderBoard_User_Data);

		var info = new TEventArgs(TEventArgs.IDs.Ret_Title_Data);
					
		return info;
    }

    /// <summary>
    /// ランキングデータを要求する
    /// </summary>
	/// <param name="_idx">Index</param>
    public void Req_LeaderBoard_Data(int _idx)
    {
        TReq_LeaderBoard_Data cmdWork = new TReq_LeaderBoard_Data
        {
			Idx = _idx,
        };

        TSend_Cmd.Send_Cmd(cmdWork);
    }

    /// <summary>
    /// ランキングデータを受けとる
    /// </summary>
    /// <param name="_str">Json data</param>
    /// <returns>イベント情報</returns>
    public TEventArgs OnRet_LeaderBoard_Data(string _str)
    {
        var cmdData = SimpleJson.SimpleJson.DeserializeObject<TRet_LeaderBoard_Data>(_str);
        // Both the reply and its Rank_Data must be present, because data.Idx is read from the
        // decoded Rank_Data below.
        if (cmdData == null || cmdData.Rank_Data == null)
        {
            return null;
        }

        TLeaderBoard_Data data = TLeaderBoard_Datas.Instance.Decode_Data(cmdData.Rank_Data);

        //--
        var info = new TEventArgs(TEventArgs.IDs.Ret_LeaderBoard_Data);

		// The event's "Idx" comes from the decoded rank record, not from the reply's own top-level
		// Idx field.
		info.Add("Idx", data.Idx);

        return info;
	}

	/// <summary>
	/// ゲームクリアを報告する
	/// </summary>
	/// <param name="_ending">エンディング</param>
	/// <param name="_play_time">プレイ時間</param>
	public void Req_Update_LeaderBoard(int _ending, float _play_time) 
	{
		// Ending and Play_Time are the whole payload. The reply brings back refreshed totals
		// rather than an echo of these values.
		TReq_Update_LeaderBoard cmdWork = new TReq_Update_LeaderBoard {
			Ending       = _ending,
			Play_Time     = _play_time,
		};

		TSend_Cmd.Send_Cmd(cmdWork);
	}

	/// <summary>
	/// ゲームクリア報告の結果を受けとる
	/// </summary>
	/// <param name="_str">Json data</param>
	/// <returns>イベント情報</returns>
	public TEventArgs OnRet_Update_LeaderBoard(string _str)
	{
		// Handled like the title data reply: the same three leaderboard values are overwritten,
		// and TTitle_Manger answers the returned event by clearing the leaderboard window.
		var cmdData = SimpleJson.SimpleJson.DeserializeObject<TRet_Update_LeaderBoard>(_str);
		if (cmdData == null) {
			return null;
		}
	
		//--
		TLeaderBoard_Datas.Instance.Total_CC  	= cmdData.Total_LeaderBoard_User_Count;
		TLeaderBoard_Datas.Instance.Total_Pass_CC 	= cmdData.Total_LeaderBoard_User_Pass_Count;
		TLeaderBoard_Datas.Instance.Owner_LeaderBoard_User_Data = TLeaderBoard_Datas.Instance.Decode_Data(cmdData.Owner_LeaderBoard_User_Data);

		var info = new TEventArgs(TEventArgs.IDs.Ret_Update_LeaderBoard);
					
		return info;
	}

    /// <summary>
    /// コマンドクラス定義
    /// </summary>
	public class TReq_Title_Data : TBase_Cmd
	{
		/// <summary>
		/// Every command class hands Cmd_Id and its own job id to the TBase_Cmd constructor. A
		/// reply class's job id must equal the case OnCmdEvent checks for it.
		/// </summary>
		public TReq_Title_Data()
			: base(Cmd_Id, Job_Ids.TReq_Title_Data)
		{
		}
    }

    /// <summary>
    /// ランキングデータ型定義
    /// </summary>
	public class TCmd_Rank
	{
		public int	Idx;					            // インデックス
		public TClient.TCmd_User_Data User_Data;	    // ユーザーデータ
		
		public float	Play_Time0;			            // プレイ時間(詳細)
		public float	Play_Time1;			            // プレイ時間(許容範囲)
		public string Update_DateTime;		            // 更新日時

	}

    /// <summary>
    /// タイトルデータRet定義
    /// </summary>
	public class TRet_Title_Data : TBase_Cmd
	{
		public int Total_LeaderBoard_User_Count;			// リーダーボードユーザーカウント
		public int Total_LeaderBoard_User_Pass_Count;		// リーダーボードクリアユーザーカウント
		/// <summary>
		/// Passed to Decode_Data unchanged; the decoded value replaces the owner record held by
		/// TLeaderBoard_Datas.
		/// </summary>
		public TCmd_Rank Owner_LeaderBoard_User_Data;	// オーナーリーダーボードユーザーデータ

		public TRet_Title_Data()
			: base(Cmd_Id, Job_Ids.TRet_Title_Data)
		{
		}
    }

    /// <summary>
    /// ランキングデータReq定義
    /// </summary>
	public class TReq_LeaderBoard_Data : TBase_Cmd
	{
		public int	Idx;				//!< インデックス

		public TReq_LeaderBoard_Data()
			: base(Cmd_Id, Job_Ids.TReq_LeaderBoard_Data)
		{
		}
    }

    /// <summary>
    /// ランキングデータRet定義
    /// </summary>
	public class TRet_LeaderBoard_Data : TBase_Cmd
	{
		public int Idx;							// インデックス
		/// <summary>
		/// When this is null, OnRet_LeaderBoard_Data returns null and raises no event.
		/// </summary>
		public TCmd_Rank	Rank_Data;					// ランキングデータ

		public TRet_LeaderBoard_Data()
			: base(Cmd_Id, Job_Ids.TRet_LeaderBoard_Data)
		{
		}
    }

    /// <summary>
    /// ランキングデータ更新Req定義
    /// </summary>
	public class TReq_Update_LeaderBoard : TBase_Cmd
	{
		public int Ending;		//!< エンディング
		public float Play_Time;	    //!< プレイ時間

		public TReq_Update_LeaderBoard()
			: base(Cmd_Id, Job_Ids.TReq_Update_LeaderBoard)
		{
		}
    }
	
    /// <summary>
    /// ランキングデータ更新Ret定義
    /// </summary>
	public class TRet_Update_LeaderBoard : TBase_Cmd
	{
		public int Total_LeaderBoard_User_Count;			// リーダーボードユーザーカウント
		public int Total_LeaderBoard_User_Pass_Count;		// リーダーボードクリアユーザーカウント
		public TCmd_Rank Owner_LeaderBoard_User_Data;	// オーナーリーダーボードユーザーデータ

		public TRet_Update_LeaderBoard()
			: base(Cmd_Id, Job_Ids.TRet_Update_LeaderBoard)
		{
		}
	}
}
