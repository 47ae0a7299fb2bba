/*
 * Moves one enemy type and limits which attacks it may use. A random move picks a point near the
 * player and glides there while turning to face them; other movement falls back to EnemyActBase.
 * Attack data comes from Ene5AtkInfo, and attack availability depends on the model type.
 */
using UnityEngine;

public class Ene5Act : EnemyActBase 
{
	private float m_NowRoll;
	private float m_NowHeight;
	private float m_OrgHeight;

	private const float JUMP_WAIT=0.12f;
	private const float LAND_WAIT=0.15f;
	private const float MoveRollDeg=8.0f;
	private const float MoveSink=-0.4f;
	private const float FarHeightMax=3.0f;
	private const float NearHeightMax=1.5f;
	private float m_HeightReturnCnt;
	private float m_RollReturnCnt;

	protected override void Init()
	{
		m_Shadow.SetBaseHeight(2.0f*m_EneSize);
	}
	protected override void BattleMain()
	{
	}

	protected override void LerpMove()
	{
		// Only a random move takes this custom path; every other move type or act is left to the
		// base class.
		if(m_MoveType==eMoveType.Move && m_Act==eAct.RndMove)
		{
			EnemyAnimBase anim=m_EnemyAnimBase;
			GameSystem gsys=GameSystem.Instance;
            
			anim[EnemyAnimBase.eAnimID.MoveF].wrapMode=WrapMode.ClampForever;

			m_MoveTime+=Frame.deltaSec;

			float par=0;
			float morph=0;
			if(m_MoveType==eMoveType.Move){
				// JUMP_WAIT advances the lerp factor. If m_MoveTime starts at -0.27, the position
				// stays at the start until m_MoveTime passes -0.12.
				par=Mathf.Min(Mathf.Max(m_MoveTime+JUMP_WAIT,0)/m_MoveTimeLen,1.0f);
				morph=par;
			}else if(m_MoveType==eMoveType.KnockBack){
				par=Mathf.Min(Mathf.Max(m_MoveTime,0)/m_MoveTimeLen,1.0f);
				morph=Mathf.Sin(Mathf.PI/2*par);
			}

			morph=Mathf.Max(Mathf.Min(morph,1.0f),0);
			m_ThisTransform.position=MathFunc.Lerp(ref m_MoveStartPos,ref m_MoveEndPos,morph);


		
			
			
			//●●●●回転処理

			Vector3 diff=m_PlayerPos-m_ThisTransform.position;
            
			// Atan2(x, z) gives the yaw about the Y axis, so the enemy keeps facing the player
			// during the glide.
			float rad=Mathf.Atan2(diff.x,diff.z);
			
			m_ThisTransform.eulerAngles=new Vector3(0,Mathf.Rad2Deg*rad,0);
			if(m_MoveTime>=m_MoveTimeLen)
			{
				StopMove();
				switch(m_Act)
				{
				case eAct.Atk1:
				case eAct.Atk2:
				case eAct.Atk3:
				case eAct.Atk4:
				case eAct.Atk5:
				case eAct.Atk6:
				case eAct.Atk7:
				case eAct.Atk8:
				case eAct.Combo1:
				case eAct.Combo2:
				case eAct.Combo3:
				case eAct.Combo4:
				case eAct.Combo5:
				case eAct.Combo6:
				case eAct.Combo7:
				case eAct.Combo8:
					break;
				default:
					Action(eAct.Idle);
					break;
				}
			}
		}else
		{
			base.LerpMove();
		}
	}




	protected override void RandomMove()
	{
		if(!m_RandomMove){
			return;
		}
		float dist;
		Vector3 endpos;

		int i=0;
		// Tries up to 100 random points around the player. Each lies in a cone of m_MoveAngle
		// centred on m_GenerateAngle.y minus 180 degrees, at m_NearLimit to m_FarLimit away. The
		// first point lying 1.0 to 3.5 units from the enemy is kept; if none qualifies, the last
		// try is used.
		do{
			float base_deg=Helper.GetFRandom( -m_MoveAngle/2 , m_MoveAngle/2 )+m_GenerateAngle.y-180;
			Quaternion rot=Quaternion.AngleAxis(base_deg,Vector3.up);
			Vector3 rand_pos=new Vector3(0,0,0);
			rand_pos.z=Helper.GetFRandom( m_NearLimit , m_FarLimit);
			rand_pos=rot*rand_pos;

			endpos=m_PlayerPos+rand_pos;

			Vector3 now_pos=m_ThisTransform.position;
			dist=MathFunc.Distance(ref endpos,ref now_pos);
			
			i++;
			if(dist>=1.0f){
				if(dist<=3.5f){
					break;
				}
			}
		}while(i<100);


		// Walks for 23 frames' worth of seconds, then shifts both the move time and its length
		// back by 0.27 s, which LerpMove reads.
		Walk(endpos,Frame.FrameToSecond(23));
		m_MoveTime-=0.27f;
		m_MoveTimeLen-=0.27f;

	}



	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo(int i) {
		EnemyAtkInfoBase.AtkInfo info=Ene5AtkInfo.GetAtkInfo(i);
		return info;
	}


	protected override  EnemyAtkInfoBase.ComboInfo GetComboInfo(int i)
	{
		EnemyAtkInfoBase.ComboInfo info=Ene5AtkInfo.GetComboInfo(i);
		return info;
	}



	/// <summary>
	/// Acts not listed return true without asking the base class. Atk6 to Atk8 are off for every
	/// model, and eType1 keeps only Atk1 among the attacks and combos. eType2 drops Atk2, Atk3 and
	/// Atk5, and eType3 drops Atk3.
	/// </summary>
	public override bool IsActEnable(eAct act)
	{
		switch( GetMdlType() ){
		case GameEnemyInfo.eEneMdlType.eType1:
			switch(act)
			{
			case eAct.Atk2:
			case eAct.Atk3:
			case eAct.Atk4:
			case eAct.Atk5:
			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
				return false;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType2:
			switch(act)
			{
				case eAct.Atk2:
				case eAct.Atk3:
				case eAct.Atk5:
					return false;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType3:
			switch(act)
			{
				case eAct.Atk3:
					return false;
			}
			break;
		}

		switch (act) {
			case eAct.Atk6:
			case eAct.Atk7:
			case eAct.Atk8:
			return false;
		}
		return true;
	}
}
