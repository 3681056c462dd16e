/*
 * Serializable containers for saved screen layouts: each TScreen_Manger_Datas names a layout,
 * lists each item's id, transform values and enabled state, and records the camera pivot,
 * position, rotation, size and projection. TScreen_Manger only holds these layouts plus the
 * current camera values and preview image bytes, all hidden from the Inspector, and its Start and
 * Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable()]
public class TScreen_Item_Data
{
    public string Id;
    public Vector3 Position;
    public Vector3 Scale;
    public Quaternion Rotation;
    public bool Enabled;
}

[System.Serializable()]
public class TScreen_Manger_Datas
{
    public string Name;
    public List<TScreen_Item_Data> Data_List = new List<TScreen_Item_Data>();
    public Vector3 Camera_Pivot;
    public Vector3 Camera_Position;
    public Quaternion Camera_Rotation;
    public float Camera_Size;
    public bool Camera_Orthographic;
}

public class TScreen_Manger : MonoBehaviour
{
    [HideInInspector]
    public bool Camera_Save_Flag = false;

    [HideInInspector]
    public Vector3 Camera_Pivot;

    [HideInInspector]
    public Vector3 Camera_Position;

    [HideInInspector]
    public Quaternion Camera_Rotation;
    [HideInInspector]
    public float Camera_Size;

    [HideInInspector]
    public bool Camera_Orthographic;

    [HideInInspector]
    public byte[] previewTexture = null;

    [HideInInspector]
    public List<TScreen_Manger_Datas> Datas = new List<TScreen_Manger_Datas>();

    void Start()
    {

    }

    void Update()
    {

    }
}
