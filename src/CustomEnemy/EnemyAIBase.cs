/*
 * Decides each battle frame what an enemy does next and hands it to the EnemyActBase on the same
 * object. One pending request carries the choice: Request sets it, UpdateAfter dispatches it and
 * ClearRequest empties it, so other code can queue an act too. Each dispatch starts a random think
 * delay, which must run out while the enemy is idle before the next choice.
 */
using UnityEngine;

public abstract class EnemyAIBase : MonoBehaviour 
{
	protected EnemyActBase.eAct m_RequestAct;
	protected EnemyActBase.eAct m_PrevAct;
	protected EnemyActBase m_ActBase;
	protected EnemyParam m_EneParam;
	protected Animation m_ThisAnimation;

	protected float m_ThinkingTime;

	/// <summary>
	/// Caches the action component and its parameters before Init runs, so subclass Init overrides
	/// can already use them.
	/// </summary>
	void Start()
	{
		m_ActBase=GetComponent<EnemyActBase>();
		m_EneParam=m_ActBase.enemyParam;
		m_ThinkingTime=0;
        Init();
    }

    protected virtual void Init()
    {

    }

	// Update is called once per frame
	void Update () 
	{
		GameSystem gsys=GameSystem.Instance;
		if(gsys.GetMode()!=GameSystem.eMode.eMode_Battle)
		{
			return;
		}
		// The delay only runs down while idle, and it is clamped at zero so IsThinkEnd sees no
		// negative carry-over.
		if(m_ActBase.GetNow()==EnemyActBase.eAct.Idle && m_ThinkingTime>0){
			m_ThinkingTime-=Frame.deltaSec;
			if(m_ThinkingTime<0){
				m_ThinkingTime=0;
			}
		}
		UpdateAfter();
	
	}

    /// <summary>
    /// Returns true whenever a tutorial battle is active, which makes UpdateAfter skip its normal
    /// choice. Until the defence tutorial is done, the enemy attacks only once its HP is below
    /// maximum and otherwise moves at random if allowed. After that, it starts the spark tutorial
    /// and moves at random.
    /// </summary>
    protected bool IsEventAct()
    {
        bool is_action=false;

        if (GameSystem.Instance.TutorialBattle == false)
        {
            return false;
        }
        

        if (UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBattleDefence)==false)
        {
            if (m_EneParam.m_HP < m_EneParam.m_HP_MAX) {
                GameSystem.Instance.StartEvent(GameEventInfo.eID.eTutorialBattleDefence);
                is_action=true;
            }
        }else
        if (UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBattleSpark) == false)
        {
            GameSystem.Instance.StartEvent(GameEventInfo.eID.eTutorialBattleSpark);
            is_action=false;
        }

        if (is_action==true)
        {
            EnemyActBase.eAct act = m_ActBase.RandomAttackComboSelect();
            Request(act);
        }
        else if (IsActEnable(EnemyActBase.eAct.RndMove))
        {
            Request(EnemyActBase.eAct.RndMove);
        }
      
        return true;
    }

	protected virtual void UpdateAfter()
	{
		if(GetRequest()==EnemyActBase.eAct.None)
		{
			switch(m_ActBase.GetNow())
			{
			case EnemyActBase.eAct.None:
			case EnemyActBase.eAct.Idle:
				if(IsThinkEnd())
				{
                    bool is_aware = GameSystem.Instance.GetPlayer().IsAware();
                    float rate = m_EneParam.m_AtkFreq;

                    // Being close lowers the attack chance: with m_AtkFreq 0.6 and a near rate of
                    // 0.8, rate becomes 0.3.
                    float near_rate=m_ActBase.GetNearRate();
                    if(near_rate>0.5f)
                    {
                        rate-=(near_rate-0.5f);
                    }
                    if (IsEventAct() == false)
                    {
                        // An unaware player is always attacked; otherwise the attack needs
                        // Helper.CalcProbability(rate) to succeed.
                        if (is_aware == false || Helper.CalcProbability(rate))
                        {
                            EnemyActBase.eAct new_act = m_ActBase.RandomAttackComboSelect();
                            Request(new_act);
                        }
                        else if (IsActEnable(EnemyActBase.eAct.RndMove))
                        {
                            Request(EnemyActBase.eAct.RndMove);
                        }
                    }
				}
				break;
			}
		}
		if(GetRequest()!=EnemyActBase.eAct.None)
		{
			m_ActBase.Action(GetRequest());
			// ClearRequest must run before NextThink so that m_PrevAct holds the act just
			// dispatched and a random move halves the delay.
			ClearRequest();
			float time=Helper.GetFRandom(m_EneParam.m_ThinkMin,m_EneParam.m_ThinkMax);
			NextThink(time);
		}
	}

	protected bool IsThinkEnd()
	{
		return m_ThinkingTime<=0;
	}

	protected virtual void NextThink(float time)
	{
		if(m_PrevAct==EnemyActBase.eAct.RndMove)
		{
			time/=2;
		}

		m_ThinkingTime=time;
	}

	public void Request(EnemyActBase.eAct act)
	{
		m_RequestAct=act;
	}

	public EnemyActBase.eAct GetRequest()
	{
		return m_RequestAct;
	}

	public void ClearRequest()
	{
		m_PrevAct=m_RequestAct;
		m_RequestAct=EnemyActBase.eAct.None;
	}

	public virtual bool IsActEnable(EnemyActBase.eAct act)
	{
		return m_ActBase.IsActEnable(act);
	}

}
