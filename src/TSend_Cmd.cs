/*
 * Sends commands to the game server as HTTP form posts and turns the replies into queued events.
 * The static Send_Cmd creates one persistent TSend_Cmd object on first use and starts a coroutine
 * for each command. Each reply is zlib-decompressed, parsed as JSON and dispatched by Cmd_Id to a
 * handler registered with Add_OnCmdEvent, and that handler's event goes into
 * TEventArgs.EventQueue. A failure queues a Ret_Disconnect event instead, and this component's
 * Update drives TEventArgs.Update every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Ionic.Zlib;
using SimpleJson;

public class TSend_Cmd : MonoBehaviour
{
    private static GameObject Send_Cmd_GameObject = null;
    private static TSend_Cmd Send_Cmd_Component = null;
    /// <summary>
    /// Empty means not logged in (see Is_Login); the value is posted with every command.
    /// </summary>
    public static string Session_Id = string.Empty;

    // debug
    private const bool FDebug_Server = false;

    // url 
    private const string FApp747_Dns = "game-server.example";

    /// <summary>
    /// Maps a reply's Cmd_Id to the handler that turns its payload into an event; all sends share
    /// this map.
    /// </summary>
    private static Dictionary<string, TOnCmdEvent_Func> FOnCmdEvent_Dict = new Dictionary<string, TOnCmdEvent_Func>();

    public delegate TEventArgs TOnCmdEvent_Func(string _job_id, string _str);

    /// <summary>
    /// When the GAME_SERVER_URL environment variable is set, it replaces the built-in default
    /// address.
    /// </summary>
    public string JSON_Server_Url { get { return System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "https://" + FApp747_Dns + ":15301/"; } }

    public static void Send_Cmd(TBase_Cmd _cmd, byte[] image_bytes = null)
    {
        if (Send_Cmd_GameObject == null)
        {
            Send_Cmd_GameObject = new GameObject();
            Send_Cmd_GameObject.name = "Send_Cmd";
            Send_Cmd_GameObject.AddComponent<TSend_Cmd>();
            Send_Cmd_Component = Send_Cmd_GameObject.GetComponent<TSend_Cmd>();
            // DontDestroyOnLoad keeps this object, its running coroutines and its Update pump
            // alive across scene loads.
            DontDestroyOnLoad(Send_Cmd_GameObject);
        }
        Send_Cmd_Component.Send_Cmd_Func(_cmd, image_bytes);
    }

    public static bool Is_Login()
    {
        return !string.IsNullOrEmpty(Session_Id);
    }

    public class TWWW_Data
    {
        public bool Error;
        public string Error_Message;
        public string Cmd_Id;
        public string Job_Id;
        public object Cmd;
    }

    public void Send_Cmd_Func(TBase_Cmd _cmd, byte[] image_bytes)
    {
        StartCoroutine(OnCoroutine_Send_Cmd(_cmd, image_bytes));
    }

    /// <summary>
    /// A transport error, a reply that cannot be read or one that yields no event enqueues a single
    /// Ret_Disconnect; a successful event is enqueued by OnRcv_Cmd itself.
    /// </summary>
    IEnumerator OnCoroutine_Send_Cmd(TBase_Cmd _req, byte[] image_bytes)
    {

        WWWForm postForm = new WWWForm();
        postForm.AddField("AppId", "TPlayEscapeRoom01");
        postForm.AddField("Session_Id", Session_Id);
        postForm.AddField("Cmd", SimpleJson.SimpleJson.SerializeObject(_req));

        if (image_bytes != null)
        {
            postForm.AddBinaryData("ImageData", image_bytes, "ImageData", "application/octet-stream");
        }

        var WWW = new WWW(JSON_Server_Url, postForm);

        yield return WWW;
        TEventArgs _evn = null;
        bool _rcv = false;
        try
        {
            // The error check short-circuits, so the bytes are read only after a successful
            // transfer; exceptions from decompression, parsing or a handler land in the catch.
            _rcv = (WWW.error == null) && OnRcv_Cmd(WWW.bytes);
        }
        catch (System.Exception)
        {
            // Not compressed, not JSON or a failing handler: handled as a lost connection below.
        }
        if (_rcv == false)
        {
            _evn = new TEventArgs(TEventArgs.IDs.Ret_Disconnect);
            TEventArgs.EventQueue.Enqueue(_evn);
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        TEventArgs.Update();
    }

    // FixedUpdate is called every fixed framerate frame
    void FixedUpdate()
    {

    }


    // LateUpdate is called after all Update functions have been called
    void LateUpdate()
    {

    }

    static public void Add_OnCmdEvent(string cmd_id, TOnCmdEvent_Func func)
    {
        // Dictionary.Add throws if cmd_id is already registered, so each id can take only one
        // handler.
        FOnCmdEvent_Dict.Add(cmd_id, func);
    }

    public bool OnRcv_Cmd(byte[] bytes)
    {
        // 解壓 
        var str = ZlibStream.UncompressString(bytes);


        var Cmd_Data = SimpleJson.SimpleJson.DeserializeObject<TWWW_Data>(str);
        if ((Cmd_Data != null) && (Cmd_Data.Cmd != null))
        {
            TOnCmdEvent_Func func = null;
            // A reply with a null Cmd_Id makes TryGetValue throw, and the coroutine then treats it
            // as a disconnect.
            if (FOnCmdEvent_Dict.TryGetValue(Cmd_Data.Cmd_Id, out func))
            {
                // The handler gets the Job_Id and the ToString text of the Cmd field; only a
                // non-null event counts as success.
                TEventArgs evn = func(Cmd_Data.Job_Id, Cmd_Data.Cmd.ToString());
                if (evn != null)
                {
                    TEventArgs.EventQueue.Enqueue(evn);
                    return true;
                }
            }
            else
            {
                Debug.Log("Error:Func Error!!!");
            }
        }
        Debug.Log("Error:" + str);
        return false;
    }
}
