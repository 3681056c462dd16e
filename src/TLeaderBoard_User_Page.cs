using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

using EnhancedUI.EnhancedScroller;

/// <summary>
/// A more complex example which shows how you can load and recycle data at runtime.
/// </summary>
public class TLeaderBoard_User_Page : MonoBehaviour, IEnhancedScrollerDelegate {

    // Internal instance variables
    RectTransform FRectTransform= null;
    /// <summary>
    /// Holds mixed item types: a TLeaderBoard_Title_CellView_Data header at index 0, then one
    /// TLeaderBoard_Data per player. Cell size and cell view are both chosen by each item's runtime
    /// type.
    /// </summary>
    EnhancedUI.SmallList<object> FDatas= new EnhancedUI.SmallList<object> ();

    // External reference
    [HideInInspector]
    public EnhancedUI.EnhancedScroller.EnhancedScroller scroller;
    public TLeaderBoard_User_CellView LeaderBoard_User_CellView_Prefab;
    public TLeaderBoard_Title_CellView LeaderBoard_Title_CellView_Prefab;

    //
    static TLeaderBoard_User_Page FInstance= null;

    public EnhancedUI.SmallList<object> Datas {
        get {
            return FDatas;
        }
    }

    void Awake() {
        FRectTransform= this.gameObject.GetComponent <RectTransform> ();
        scroller= THelper.GetChild_Component <EnhancedScroller> (this.gameObject, "Scroller");
    }

    /// <summary>
    /// Emptying the list makes the next Show rebuild it from TLeaderBoard_Datas. Unity also calls a
    /// method named Reset in the editor when the component is added or reset.
    /// </summary>
    public void Reset() {
        FDatas.Clear ();
    }

    // Use this for initialization
    void Start () {
        // Set in Start so that Awake has already found the scroller.
        scroller.Delegate = this;
    }

    // Update is called once per frame
    void Update () {
    }

    // User
    static object FSelect_Data= null;
    public static object Select_Data {
        get {
            return FSelect_Data;
        }
        // Stores the value, then redraws the visible rows so they reflect the new selection. The
        // page is looked up by object name once and cached. If it is not found, only the value is
        // kept.
        set {
            FSelect_Data= value;

            if (FInstance == null) {
                FInstance= THelper.Get_Component <TLeaderBoard_User_Page> ("LeaderBoard_User_Page");
            }
            if (FInstance != null) {
                FInstance.scroller.RefreshActiveCellViews ();
            }
        }
    }

    //
    public void Show () {
        // The rows are built only while the list is empty. Later calls just redraw the existing
        // rows, so new leaderboard data appears only after Reset or Clear_Page.
        if (FDatas.Count == 0) {
            FDatas.Add (new TLeaderBoard_Title_CellView_Data ());
            for (int t= 0; t < TLeaderBoard_Datas.Instance.Total_CC; t ++) {
                FDatas.Add (TLeaderBoard_Datas.Instance.Get_By_Idx (t));
            }
            scroller.ReloadData ();
        } else {
            scroller.RefreshActiveCellViews ();
        }

        // Stretches the page to fill its parent, leaving a 96-unit strip at the bottom.
        FRectTransform.anchorMax= new Vector2 (1f, 1f);
        FRectTransform.anchorMin= new Vector2 (0f, 0f);
        FRectTransform.offsetMax= new Vector2 (0f, 0f);
        FRectTransform.offsetMin= new Vector2 (0f, 96f);
        this.gameObject.SetActive (true);
    }

    //
    public void Hide () {
        this.gameObject.SetActive (false);
    }
    
    //
    public void RefreshActiveCellViews () {
        scroller.RefreshActiveCellViews ();
    }

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
    {
        // in this example, we just pass the number of our data elements
        return FDatas.Count;
    }

    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
    /// to be uniform. For vertical scrollers the cell size will be the height. For horizontal scroller the
    /// cell size will be the width.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell size</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
    {
        if (FDatas [dataIndex] is TLeaderBoard_Data) {
            return TLeaderBoard_User_CellView.CellViewSize;
        } else if (FDatas [dataIndex] is TLeaderBoard_Title_CellView_Data) {
            return TLeaderBoard_Title_CellView.CellViewSize;
        }
        // Fallback height for any item type not handled above.
        return 168f;
    }

    /// <summary>
    /// Gets the cell to be displayed. You can have numerous cell types, allowing variety in your list.
    /// Some examples of this would be headers, footers, and other grouping cells.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
    /// <returns>The cell for the scroller to use</returns>
    public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        if (FDatas [dataIndex] is TLeaderBoard_Data) {
            TLeaderBoard_Data vData= FDatas [dataIndex] as TLeaderBoard_Data;
            TLeaderBoard_User_CellView cellView= scroller.GetCellView (LeaderBoard_User_CellView_Prefab) as TLeaderBoard_User_CellView;
            cellView.SetData (vData);
            return cellView;
        } else if (FDatas [dataIndex] is TLeaderBoard_Title_CellView_Data) {
            TLeaderBoard_Title_CellView_Data vTitle_Data= FDatas [dataIndex] as TLeaderBoard_Title_CellView_Data;
            TLeaderBoard_Title_CellView cellView= scroller.GetCellView (LeaderBoard_Title_CellView_Prefab) as TLeaderBoard_Title_CellView;
            cellView.SetData (vTitle_Data);
            return cellView;
        }
        return null;
    }
}
