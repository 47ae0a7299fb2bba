/*
 * Field object marking a warp spot: it stores the destination scene and start point names and
 * exposes them, with its transform, to the code that moves the player. Awake caches the object and
 * transform. Start sets the ID and passes both names through Helper.CheckAvailableString, so the
 * getters return the checked names only after Start.
 */
using UnityEngine;
using System;

//***********************************************************
//ワープ（踏むと移動先シーン・スタートポイントへ移動する）
//***********************************************************
public class Warp : FieldObject
{
    //移動先シーン名（空なら同じフィールド内）
    public string		m_NextSceneName;
    //移動先スタートポイント名
    public string		m_NextStartPointName;

    Transform			m_ThisTransform;

    void Awake()
    {
        m_ThisGO			= this.gameObject;
        m_ThisTransform		= this.transform;
    }

    // Use this for initialization
    void Start()
    {
        m_ID				= eID.eWarp;
        m_NextSceneName		= Helper.CheckAvailableString(m_NextSceneName);
        m_NextStartPointName= Helper.CheckAvailableString(m_NextStartPointName);
    }

    //***********************************************************
    //メンバ関数
    //***********************************************************
    public Transform GetTransform()				{ return m_ThisTransform; }
    public String GetNextSceneName()			{ return m_NextSceneName; }
    public String GetNextStartPointName()		{ return m_NextStartPointName; }
};
