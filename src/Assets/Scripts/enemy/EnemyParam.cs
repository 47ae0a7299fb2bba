/// <summary>
/// 敵のパラメータ.
/// </summary>
public class EnemyParam
{
	public int m_HP;				// 体力.
	public int m_HP_MAX;			// 最大体力.
	public int m_ATK;				// 攻撃力.
	public int m_DEF;				// 防御力.
	public float m_ThinkMin;		// 思考時間(最小)[秒].
	public float m_ThinkMax;		// 思考時間(最大)[秒].
	public float m_AtkFreq;			// 攻撃頻度(確率).
	public float m_ComboFreq;		// コンボ頻度(確率).
	public float m_CounterFreq;		// カウンター頻度(確率).
	public float m_AtkSpeed;		// 攻撃モーションの速さ.
	public float m_AtkWait;			// 攻撃の溜め時間[秒].

	public EnemyParam()
	{
	}

	// コピー.
	public EnemyParam(EnemyParam src)
	{
		// Copies every field, including current HP, so the copy starts with the same remaining
		// health as src.
		m_HP = src.m_HP;
		m_HP_MAX = src.m_HP_MAX;
		m_ATK = src.m_ATK;
		m_DEF = src.m_DEF;
		m_ThinkMin = src.m_ThinkMin;
		m_ThinkMax = src.m_ThinkMax;
		m_AtkFreq = src.m_AtkFreq;
		m_ComboFreq = src.m_ComboFreq;
		m_CounterFreq = src.m_CounterFreq;
		m_AtkSpeed = src.m_AtkSpeed;
		m_AtkWait = src.m_AtkWait;
	}

	// ボス用(コンボ・カウンター無し).
	public EnemyParam(int hp, int atk, float thinkMin, float thinkMax, float atkFreq, float atkSpeed, float atkWait)
		: this(hp, atk, thinkMin, thinkMax, atkFreq, 0.0f, 0.0f, atkSpeed, atkWait)
	{
	}

	/// <summary>
	/// The boss overload calls this with combo and counter frequencies of 0.
	/// </summary>
	public EnemyParam(int hp, int atk, float thinkMin, float thinkMax, float atkFreq, float comboFreq, float counterFreq, float atkSpeed, float atkWait)
	{
		// A new enemy starts at full health; defense always starts at 0 and has no constructor
		// argument.
		m_HP = m_HP_MAX = hp;
		m_ATK = atk;
		m_DEF = 0;
		m_ThinkMin = thinkMin;
		m_ThinkMax = thinkMax;
		m_AtkFreq = atkFreq;
		m_ComboFreq = comboFreq;
		m_CounterFreq = counterFreq;
		m_AtkSpeed = atkSpeed;
		m_AtkWait = atkWait;
	}
}
