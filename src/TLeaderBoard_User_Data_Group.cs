/*
 * An empty MonoBehaviour: its Start and Update do nothing, so the component only marks the object
 * it is attached to.
 */
using UnityEngine;

public class TLeaderBoard_User_Data_Group : MonoBehaviour
{	//Field //------------------------------------
	//Property //---------------------------------
	//Constant //---------------------------------
	//Constructor //------------------------------
	//Event-Handler //----------------------------
	void Start()
	{
	}
    void Update()
    {
    }
	//Method //-----------------------------------
}
