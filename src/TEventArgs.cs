/*
 * Carries an event ID with named parameters. A static queue is drained by Update, which raises
 * each queued event to the static OnEventArgs in first-in, first-out order.
 */
using System.Collections.Generic;
using UnityEngine;

public class TEventArgs : System.EventArgs
{
  public enum IDs
	{
		None						= 0,

    Ret_Disconnect,
    
		Ret_Login,

    Ret_User_Data,

    Ret_Update_ProFile,

		Ret_Update_Login,

    Ret_Title_Data,
    Ret_LeaderBoard_Data,

    Ret_Update_LeaderBoard
	};

  public readonly IDs ID;

  public delegate void OnEventArgsHandler(TEventArgs e);

  public static event OnEventArgsHandler OnEventArgs;

  public static Queue<TEventArgs> EventQueue = new Queue<TEventArgs>();

  Dictionary<string, object> FParams = new Dictionary<string, object>();

  
  public TEventArgs(IDs _id)
  {
    ID = _id;
  }

  
  /// <summary>
  /// Add the specified key and data.
  /// </summary>
  /// <param name="key">Key.</param>
  /// <param name="data">Data.</param>
  public void Add(string key, System.Object data)
  {
    // Dictionary.Add throws on a key already present, so each key can be added only once per
    // event.
    FParams.Add(key, data);
  }

  /// <summary>
  /// Get the specified key.
  /// </summary>
  /// <param name="key">Key.</param>
  public System.Object Get(string key)
  {
    System.Object _data = null;

    FParams.TryGetValue(key, out _data);

    return _data;
  }

  /// <summary>
  /// Get the specified key.
  /// </summary>
  /// <param name="key">Key.</param>
  public T Get<T>(string key)
  {
    System.Object _data = null;

    FParams.TryGetValue(key, out _data);

    // A missing key yields null, which unboxing to a value type such as int turns into an
    // exception. A stored value of another type throws InvalidCastException.
    return (T)_data;
  }

  public static void Update()
  {
    // Events dequeued while nobody subscribes are dropped.
    while(EventQueue.Count!=0)
    {
      TEventArgs _e = EventQueue.Dequeue();

      if (OnEventArgs != null)
      {
        OnEventArgs(_e);
      }


    }
  }

}
