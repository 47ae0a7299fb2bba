/*
 * Marks a field trigger that carries an event ID, read through GetEventID. It only caches its game
 * object in Awake and sets its field-object type in Start.
 */
using UnityEngine;

//***********************************************************
//イベント発動オブジェクト
//***********************************************************
public class EventTouch : FieldObject
{
	//イベントID
	public	GameEventInfo.eID	m_EvID	= GameEventInfo.eID.eInvalid;

	//***********************************************************
	//メンバ関数
	//***********************************************************

   	//イベントID取得
    public GameEventInfo.eID GetEventID()			{ return m_EvID; }
    //***********************************************************
    //Unity関数
    //***********************************************************
    void Awake()
    {
        m_ThisGO = this.gameObject;
    }
    // Use this for initialization
    void Start()
    {
    	m_ID	= eID.eEventTouch;
    }
};
