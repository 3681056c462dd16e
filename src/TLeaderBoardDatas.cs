/*
 * Keeps a lazily created, process-wide cache of leaderboard rows keyed by rank index. Rows are
 * created on demand as placeholders with Flag 0 and become real rows when Decode_Data copies a
 * server rank command into them and sets Flag 1. Changing Total_CC throws every cached row away.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

public class TLeaderBoard_Data {
	public	int					Idx;
	public	TUser				User_Data = null;
	public	float				Play_Time0;
	public	float				Play_Time1;
	public	string				Update_DateTime;
	public	int					Flag;			// 0:no_data or 1:exit_data
};

public class TLeaderBoard_Datas {
	static	private TLeaderBoard_Datas			FInstance = null;
	private Dictionary<int,TLeaderBoard_Data> 	FDict;
	private int									FTotal_CC;
	
	public TLeaderBoard_Data					Owner_LeaderBoard_User_Data;
	public int									Total_Pass_CC;
	
	public TLeaderBoard_Datas	() {
		FDict = new Dictionary<int,TLeaderBoard_Data>();
	}
	
	static public TLeaderBoard_Datas Instance {
		get {
			if (FInstance == null) {
				FInstance = new TLeaderBoard_Datas();
			}			
			return FInstance;
		}
	}
	
	public	void		Clear() {
		FDict.Clear();
	}
	
	public	int			Total_CC {
		get {
			return FTotal_CC;
		}
		set {
			FTotal_CC = value;
			// Rows cached under the old total may now be out of range, so all are dropped.
			FDict.Clear();
		}
	}
	
	public	TLeaderBoard_Data	Get_By_Idx(int _idx) {
		TLeaderBoard_Data rsl = null;
		// Out-of-range indices, including every index while Total_CC is 0, return null; e.g. with
		// Total_CC 50, index 50 gives null.
		if (_idx >= 0 && _idx < Total_CC) {
			if (!FDict.TryGetValue(_idx,out rsl)) {
				rsl = new TLeaderBoard_Data();
				rsl.Idx   = _idx;
				rsl.Flag  = 0;
				FDict.Add(_idx,rsl);
			}
		}
		return rsl;
	}

	public	TLeaderBoard_Data	Decode_Data(TTitle_Client.TCmd_Rank _cmd) {
		TLeaderBoard_Data rsl = Get_By_Idx(_cmd.Idx);
		// Null only when the command's index lies outside 0..Total_CC-1; the command is then
		// ignored.
		if (rsl == null) {
			return null;
		}
		rsl.Flag  = 1;
		rsl.User_Data = TUsers.Instance.Decode_Data(_cmd.User_Data);

		rsl.Play_Time0     = _cmd.Play_Time0;
		rsl.Play_Time1     = _cmd.Play_Time1;
		rsl.Update_DateTime= _cmd.Update_DateTime;

		return rsl;
	}
}
