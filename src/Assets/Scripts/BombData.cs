/*
 * Holds five bomb slots, the player's own and four from friends, each with a level, time, user ID
 * and name; a level of -1 marks an empty slot. Accessors index the array by eBombSlot, and small
 * per-level tables give the HP cost and attack multiplier.
 */
using UnityEngine;

public class BombData
{
	public enum eBombSlot
	{
		eMine	= 0,
		eFriend0,
		eFriend1,
		eFriend2,
		eFriend3,
		/// <summary>
		/// eSlotNum (5) is the slot count. ePush and eInvalid come after it and fall outside the
		/// array, so they cannot be passed to the slot accessors.
		/// </summary>
		eSlotNum,

		ePush,
		eInvalid,
	};

	public class BombSlot
	{
		public BombSlot( int level, int time, string userID, string userName )
		{
			m_Level = level;
			m_Time = time;
			m_UserID = userID;
			m_UserName = userName;
		}

		public int		m_Level;
		public int		m_Time;
		public string	m_UserID;
		public string   m_UserName;
	}

	private const int m_GatherAnim		= 4;	// 収束Anim
	private const int m_ExplodAnim		= 3;	// 爆発Anim
	private const int m_LoopAnim		= 10;	// ループAnim
	private const int m_StartAnim		= 7;	// 起動Anim
	/// <summary>
	/// 17 equals gather + explode + loop (4 + 3 + 10); the start animation is not part of the
	/// total.
	/// </summary>
	private const int m_TotalAnim		= 17;	// Anim総合数

	/// <summary>
	/// Slot 0 starts filled at level 0 and the others start empty at -1, so GetBombCount starts at
	/// 1.
	/// </summary>
	BombSlot[] m_BombDataArray = new BombSlot[] { new BombSlot( 0, 47, string.Empty, string.Empty ), // 自分の爆弾-">作ったばっかりなのでブルース(一番低いランク)ボム
												   new BombSlot( -1, 0, string.Empty, string.Empty ),
										  		   new BombSlot( -1, 0, string.Empty, string.Empty ),
										  		   new BombSlot( -1, 0, string.Empty, string.Empty ),
										  		   new BombSlot( -1, 0, string.Empty, string.Empty ) };

	public BombData()
	{
	}

	public void Init()
	{
	}

	public BombSlot GetBombArray( eBombSlot slotID ) { return m_BombDataArray[(int)slotID]; }
	public void SetBomb( eBombSlot slotID, int level, int time, string userID, string userName ) 
	{
		m_BombDataArray[(int)slotID].m_Level = level;
		m_BombDataArray[(int)slotID].m_Time = 47;
		m_BombDataArray[(int)slotID].m_UserID = userID;
		m_BombDataArray[(int)slotID].m_UserName = userName;
	}

	public int GetLevel( eBombSlot slotID ) { return m_BombDataArray[(int)slotID].m_Level; }
	public int GetTime( eBombSlot slotID )  { return m_BombDataArray[(int)slotID].m_Time; }
	public string GetUserID( eBombSlot slotID )   { return m_BombDataArray[(int)slotID].m_UserID; }
	public string GetUserName( eBombSlot slotID ) { return m_BombDataArray[ (int)slotID ].m_UserName; }

	public int GetBombCount()
	{
		int cnt = 0;

		for ( int i=0; i<(int)eBombSlot.eSlotNum; i++ ){
			if ( m_BombDataArray[i].m_Level >= 0 ) {
				++ cnt;
			}
		}
		return cnt;
	}

	public void EmptyLastSlot()
	{
		// Clears the highest filled slot. The loop stops at index 1, so slot 0, the player's own,
		// is never emptied.
		for ( int i=m_BombDataArray.Length-1; i > 0; --i )
		{
			if ( m_BombDataArray[i].m_Level >= 0 ){
				SetBomb( (eBombSlot)i, -1, 0, string.Empty, string.Empty );
				break;
			}
		}
	}

	/// <summary>
	/// Levels 0 to 2 all cost the same; any other level returns 0.
	/// </summary>
	public float GetNeedHp( int level )
	{
		switch( level ){
		case 0: return 0.005f;
		case 1: return 0.005f;
		case 2: return 0.005f;
		}
		return 0f;
	}

	/// <summary>
	/// Levels 0, 1 and 2 multiply attack by 2, 3 and 4; any other level gives 0.
	/// </summary>
	public float GetAttackCoeff( int level )
	{
		switch( level ){
		case 0: return 2f;
		case 1: return 3f;
		case 2: return 4f;
		}
		return 0f;
	}

	//	バトルで使用するエフェクトタイミングはここで！
	public int GetGatherAnim(){ return m_GatherAnim; }
	public int GetExplodAnim(){ return m_ExplodAnim; }
	public int GetLoopAnim(){ return m_LoopAnim; }
	public int GetStartAnim(){ return m_StartAnim; }
	public int GetTotalAnim() { return m_TotalAnim; }
}
