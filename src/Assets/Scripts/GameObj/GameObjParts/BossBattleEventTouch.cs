/*
 * A field object that ties a touch trigger to a boss symbol, and hands out its event ID and its
 * transform as the reference for position and facing. The symbol comes from the inspector or,
 * failing that, from a scene search by name in Start, so GetBossSymbol can return null before
 * Start or when nothing matches. Boot makes a living boss appear, and Halt turns off the collider.
 */
using UnityEngine;

//***********************************************************
//ボス戦イベント発動オブジェクト
//プレイヤーが触れると所定の位置・向きへ誘導し、イベント→ボス戦へ
//***********************************************************
public class BossBattleEventTouch : FieldObject
{
	//イベントID（ボス戦前のイベント）
	public	GameEventInfo.eID	m_EvID	= GameEventInfo.eID.eInvalid;
	//対象のボスシンボル（オブジェクト名、インスペクタで未設定なら名前で探す）
	public	EnemySymbol			m_BossSymbol;
	public	string				m_BossSymbolName;

	private	Transform			m_ThisTransform;

	//***********************************************************
	//メンバ関数
	//***********************************************************

	//イベントID取得
	public GameEventInfo.eID GetEventID()		{ return m_EvID; }
	//位置、向きの基準
	public Transform GetTransfomr()				{ return m_ThisTransform; }
	//ボスシンボル取得
	public EnemySymbol GetBossSymbol()			{ return m_BossSymbol; }

	//ボスが生きているか
	public bool IsBossAlive()
	{
		// False when no symbol was found, so callers need no separate null check.
		return m_BossSymbol != null && m_BossSymbol.IsAlive();
	}

	//起動（プレイヤーが誘導される）
	public void Boot()
	{
		if( IsBossAlive())
		{
			m_BossSymbol.Appear();
		}
	}

	//停止（ボスがいなければもう反応しない）
	public void Halt()
	{
		// Component.collider is null when the object has no collider, and then nothing is
		// disabled.
		if( collider != null)
		{
			collider.enabled = false;
		}
	}

	//***********************************************************
	//Unity関数
	//***********************************************************
	void Awake()
	{
		m_ThisGO = this.gameObject;
		m_ThisTransform = this.transform;
	}

	void Start()
	{
		m_ID = eID.eBossBtlEventTouch;
		// Only a non-null result here starts the name search below; a symbol set in the inspector
		// is kept and the name is ignored.
		m_BossSymbolName = Helper.CheckAvailableString( m_BossSymbolName);
		if( m_BossSymbol == null && m_BossSymbolName != null)
		{
			// GameObject.Find only sees active objects, and a found object without an EnemySymbol
			// leaves the field null.
			GameObject go = GameObject.Find( m_BossSymbolName);
			if( go != null)
			{
				m_BossSymbol = go.GetComponent<EnemySymbol>();
			}
		}
	}
};
