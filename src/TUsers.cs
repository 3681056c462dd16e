/*
 * Caches user records by Id in a singleton created on first use, and keeps a separate Owner record
 * (Id 1000) outside the cache. Get_From_WWW adds a placeholder for an unknown id and asks TClient
 * for its data. Decode_Data later fills that same record through Add, which reuses an existing
 * entry instead of adding a duplicate.
 */
using System.Collections.Generic;
using System;

public class TUser
{
	public int Id;
	public bool Error;
	public string NickName;
	public string Image_Url = String.Empty;
	public string Country;
	public string Login_DateTime;
	public int Flag;
}

public class TUsers
{
	public int Hints;
    public int Select_Item_No;
    public bool Admin_Flag;
    /// <summary>
    /// Item numbers that Is_Free_Item_No reports as free; when this is null, every check returns
    /// false.
    /// </summary>
    public int[] Item_No_ary;
    public TUser Owner;
	private readonly List<TUser> FItems;
	private static TUsers FInstance;

	public TUsers ()
	{
		FItems = new List<TUser>();

        Owner = new TUser();
        Owner.Id = 1000;
	}

    public static TUsers Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = new TUsers();
            }
            return FInstance;
        }
    }

	public void Clear()
	{
		FItems.Clear ();
	}

    public bool Is_Free_Item_No(int _no)
    {
        if (Item_No_ary == null)
        {
            return false;
        }

        for (int i = 0; i < Item_No_ary.Length; i++)
        {
            if (Item_No_ary[i] == _no)
            {
                return true;
            }
        }

        return false;
    }

	public TUser Get(int _id)
	{
		TUser _Item = null;
		// Linear search; _Item is reset on each pass, so a miss returns null.
		foreach (TUser _Item_ in FItems) {
			_Item = _Item_;
			if (_Item.Id == _id) {
				break;
			}
			_Item = null;
		}
		return _Item;
	}

	public TUser Get_From_WWW(int _id)
	{
        if (_id == 0)
        {
            return null;
        }

		// The first call for an id returns null after requesting its data; later calls return the
		// record, whose fields stay empty until Decode_Data fills them.
		TUser _Item = Get (_id);
		if (_Item == null) {
			_Item = new TUser ();
			_Item.Id = _id;
			FItems.Add (_Item);

            TClient.Instance.Req_User_Data(_id);
			return null;
		}
		return _Item;
	}

	public TUser Add(int _id)
	{
		TUser _Item = Get (_id);
		if (_Item != null) {
			return _Item;
		}
		_Item = new TUser ();
		_Item.Id = _id;
		FItems.Add (_Item);

		return _Item;
	}

	public TUser Decode_Data(TClient.TCmd_User_Data _data)
	{
        if (_data == null)
        {
            return null;
        }
        TUser _user = Add(_data.Id);
        _user.NickName = _data.NickName;
        _user.Image_Url = _data.Image_Url;
        _user.Country = _data.Country;
        _user.Login_DateTime = _data.Login_DateTime;

        return _user;
    }

}
