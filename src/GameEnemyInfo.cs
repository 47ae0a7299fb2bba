/*
 * Holds static lookup tables for five ordinary enemies and three bosses, and answers questions
 * about them from an eEnemyID. Most public accessors follow one path: CheckEnemyIDType sorts the
 * id into the enemy or boss range, GetEnemyIndex or GetBossIndex turns it into a zero-based array
 * index, and the matching enemy or boss table is read at that index. If the id fits neither range,
 * Helper.Break is given a message and a default such as 0, null, an empty string or 1.0 is
 * returned. GetEnemyParam also blends four keyframe rows of stats by level. EnemyDescriptor rolls
 * that level once, when Make is called.
 */
using UnityEngine;

/// <summary>
/// A static class, so every table is shared and is never changed by the code shown. The enemy
/// tables must keep the order eEnemy1 to eEnemy5, and the boss tables the order eBoss1 to eBoss3,
/// because an array index comes straight from the enum value.
/// </summary>
public static class GameEnemyInfo
{
	/**
	 * ゲーム内情報：データIDタイプ
	 */
	public enum eEnemyID
	{
		/// <summary>
		/// Falls in neither the enemy range nor the boss range, so CheckEnemyIDType returns
		/// eInvalid for it and every accessor takes its fallback branch.
		/// </summary>
		eInvalid = -1,

		/// <summary>
		/// Enemy ids start at 0, so GetEnemyIndex can return the enum value unchanged as the array
		/// index, from 0 for eEnemy1 to 4 for eEnemy5.
		/// </summary>
		eEnemy1,
		eEnemy2,
		eEnemy3,
		eEnemy4,
		eEnemy5,

		/// <summary>
		/// Exclusive upper bound of the enemy range, with value 5. An enemy added before it must
		/// also get a row in each enemy table, or lookups for it will index past the end.
		/// </summary>
		eEnemyIDMax,

		/// <summary>
		/// Boss ids start at 1000, and GetBossIndex subtracts this value, so eBoss2 (1001) maps to
		/// index 1.
		/// </summary>
		eBoss1 = 1000,
		eBoss2,
		eBoss3,

		/// <summary>
		/// Exclusive upper bound of the boss range, with value 1003.
		/// </summary>
		eBossIDMax,

		/// <summary>
		/// Category tags that CheckEnemyIDType returns. They sit above eBossIDMax, so they never
		/// fall inside the enemy or boss range and are not valid ids for lookups themselves.
		/// </summary>
		eTypeEnemy = 1004,
		eTypeBoss,
	};

	/**
	 * 敵のモデルレベル
	 */
	public enum eEneMdlType
	{
		/// <summary>
		/// GetSceneName reports this value through Helper.Break. GetEnemyParam and GetDropItems do
		/// not range-check it, and as an index of -1 it would read outside their arrays.
		/// </summary>
		eInvalid = -1,
		eType1,
		eType2,
		eType3,
		eType4,
		eType5,

		/// <summary>
		/// Sets the length of Info.m_SceneName and the number of per-model-type rows in the
		/// parameter and drop tables, which is five.
		/// </summary>
		eTypeMax,
	}

	/// <summary>
	/// Per-instance settings for one enemy: id, model type, base level, level spread and size. Make
	/// turns them into a concrete level. The class can only be built through serialization or
	/// inside itself, because its constructor is private, so Make is where its values get set.
	/// </summary>
	[System.Serializable]
	public class EnemyDescriptor
	{
		/// <summary>
		/// Starts as eInvalid, so it must be set, through serialized data or the five-argument
		/// Make, before any lookup that uses it.
		/// </summary>
		public eEnemyID m_EneID = eEnemyID.eInvalid;			/// 敵のタイプ
		public eEneMdlType m_EneMdlType = eEneMdlType.eInvalid; /// 敵のモデルタイプ
		/// <summary>
		/// Centre of the random level roll, which CalcLv keeps between 1 and 1000.
		/// </summary>
		public int		   m_EneBaseLv = 1;						/// ベーシックレベル（1-1000）
		/// <summary>
		/// The roll covers the base level plus or minus this amount, clamped to 1 to 1000. With the
		/// default of 3 and base 1, the bounds are 1 and 4.
		/// </summary>
		public int		   m_EneLvRange = 3;					/// 下限上限のレベルのゆれ幅
		public float	   m_EneSize = 1.0f;					/// モデルのサイズ

		/// <summary>
		/// Only CalcLv writes this field, so it stays 0 until a Make overload has run.
		/// </summary>
		private uint	   m_EneLv;								/// 敵の強さ

		/// <summary>
		/// Private, so code outside this class cannot use new to build one.
		/// </summary>
		private EnemyDescriptor(){}

		public eEnemyID GetEnemyType(){  return m_EneID;  }
		public eEneMdlType GetEnemyModelType(){  return m_EneMdlType;  }
		/// <summary>
		/// Returns 0 if neither Make overload has been called yet. GetEnemyParam expects a level of
		/// at least 1, so call Make first.
		/// </summary>
		public uint GetEnemyLv(){  return m_EneLv;  }
		public float GetEnemySize(){  return m_EneSize;  }


		/// <summary>
		/// Rolls a level from the current field values, for example ones filled in by
		/// serialization, without changing any of them.
		/// </summary>
		public void Make()
		{
			CalcLv();
		}

		/// <summary>
		/// Overwrites all five settings and then rolls a new level. Each call can give a different
		/// level for the same arguments.
		/// </summary>
		public void Make(eEnemyID eneID, eEneMdlType mdlType, int baseLv, int lvRange, float size)
		{
			m_EneID = eneID;
			m_EneMdlType = mdlType;			
			m_EneBaseLv = baseLv;
			m_EneLvRange = lvRange;
			m_EneSize = size;
			CalcLv();
		}

		/// <summary>
		/// Clamps the roll bounds to the level range 1 to 1000 and stores a random level between
		/// them. For base 999 and range 3, the bounds are 996 and min(1000, 1002) = 1000.
		/// </summary>
		void CalcLv()
		{
			int out_min = Mathf.Max(1, m_EneBaseLv - m_EneLvRange);
			int out_max = Mathf.Min(1000, m_EneBaseLv + m_EneLvRange);
			// The cast to uint depends on out_min being at least 1, which the Mathf.Max above
			// ensures for the lower bound.
			m_EneLv = (uint)Helper.GetIRandom(out_min, out_max);
		}
	}


	/// 強さレベル
	public enum eEnemyLv
	{
		/// <summary>
		/// Limits of the level scale that CalcLv clamps to.
		/// </summary>
		LvMin = 1,
		LvMax = 1000,

		/// <summary>
		/// Shares the value 1 with LvMin. LvHard (300) and LvExtra (600) equal the level
		/// breakpoints where GetEnemyParam moves to its next pair of keyframe rows.
		/// </summary>
		LvNormal = 1,
		LvHard = 300,
		LvExtra = 600,
	};

	/**
	 * 敵のステータス情報（出現距離、移動速度、回転方向など）
	 */
	public struct Info
	{
		/// <summary>
		/// Distances used to place an enemy. GetOffset takes the midpoint of the two, and
		/// GetNearLimit and GetFarLimit return each one.
		/// </summary>
		public float m_Near, m_Far;
		public float m_MoveAngle, m_MoveSpeed;
		/// <summary>
		/// Offset that GetStaggerRingOffs returns. It goes with the transform path that
		/// GetStaggerTransformName returns for the same id.
		/// </summary>
		public Vector3 m_StaggerRingOffs;
		public bool m_RndMove;

		/// <summary>
		/// One scene name per model type, indexed by eEneMdlType, so eType1 is at index 0.
		/// </summary>
		public string[] m_SceneName;

		/// <summary>
		/// Takes the five scene names in model-type order, lv1 for eType1 through lv5 for eType5,
		/// and stores them at matching indices.
		/// </summary>
		public Info(float near, float far, float angle, float spd, Vector3 stgRingOffs, bool rndMov, string lv1, string lv2, string lv3, string lv4, string lv5)
		{
			m_Near = near;
			m_Far = far;
			m_MoveAngle = angle;
			m_MoveSpeed = spd;
			m_RndMove = rndMov;
			m_StaggerRingOffs = stgRingOffs;

			// Sized by eTypeMax, so it holds exactly the five model types. Adding a model type
			// means changing this constructor too.
			m_SceneName = new string[(int)eEneMdlType.eTypeMax];
			m_SceneName[(int)eEneMdlType.eType1] = lv1;
			m_SceneName[(int)eEneMdlType.eType2] = lv2;
			m_SceneName[(int)eEneMdlType.eType3] = lv3;
			m_SceneName[(int)eEneMdlType.eType4] = lv4;
			m_SceneName[(int)eEneMdlType.eType5] = lv5;
		}
	}

	/// <summary>
	/// Indexed by GetEnemyIndex, one entry per enemy in enum order. Enemy2's distances of 3 and 8
	/// give GetOffset a midpoint of 5.5.
	/// </summary>
	static Info[] m_EnemyInfo = {
		new Info( 2.0f, 7.0f, 70.0f, 2.0f, new Vector3(-0.52f, 0.0f, 0.32f), true, "Ene1Type1", "Ene1Type2", "Ene1Type3", "Ene1Type4", "Ene1Type5"),
		new Info( 3.0f, 8.0f, 70.0f, 3.5f, new Vector3(-0.43f, 0.0f, 0.00f), true, "Ene2Type1", "Ene2Type2", "Ene2Type3", "Ene2Type4", "Ene2Type5"),
		new Info( 4.0f,10.0f, 70.0f, 6.0f, new Vector3(+0.33f, 0.0f,-0.54f), true, "Ene3Type1", "Ene3Type2", "Ene3Type3", "Ene3Type4", "Ene3Type5"),
		new Info( 4.0f,13.0f, 70.0f, 6.0f, new Vector3(+0.65f,-0.17f,+0.63f), true, "Ene4Type1", "Ene4Type2", "Ene4Type3", "Ene4Type4", "Ene4Type5"),
		new Info( 3.5f,10.0f, 70.0f, 2.0f, new Vector3(+0.40f, 0.0f,-0.85f), true, "Ene5Type1", "Ene5Type2", "Ene5Type3", "Ene5Type4", "Ene5Type5"),
	};

	/// <summary>
	/// Indexed by GetBossIndex. Every boss has equal near and far distances of 5, so GetOffset
	/// returns 5 for each boss. Every boss also has random movement turned off.
	/// </summary>
	static Info[] m_BossInfo = {
	new Info( 5.0f, 5.0f, 0.0f, 2.0f, new Vector3(-0.65f, 0.0f, 0.00f), false, "Boss1Type1", "Boss1Type2", "Boss1Type3", "Boss1Type4", "Boss1Type5"),
	new Info( 5.0f, 5.0f, 0.0f, 1.0f, new Vector3(-0.60f,-0.19f,-0.29f), false, "Boss2Type1", "Boss2Type2", "Boss2Type3", "Boss2Type4", "Boss2Type5"),
	new Info( 5.0f, 5.0f, 0.0f, 0.0f, new Vector3(-0.68f, 0.00f, 0.30f), false, "Boss3Type1", "Boss3Type2", "Boss3Type3", "Boss3Type4", "Boss3Type5"),
	};

	/// 敵の経験値補正
	static float[] m_EneExpCorrect = { 1.0f, 1.2f, 1.1f, 1.5f, 0.9f };
	/// <summary>
	/// Boss multipliers, indexed by GetBossIndex. The enemy array above it has five entries, one
	/// per enemy in enum order.
	/// </summary>
	static float[] m_BossExpCorrect = { 5.0f, 7.0f, 20.0f };

	/// 敵ゴールド補正
	static float[] m_EneGoldCorrect = { 1.0f, 1.2f, 1.1f, 1.5f, 0.9f };
	/// <summary>
	/// Boss gold multipliers. The values match the boss experience multipliers, and the enemy gold
	/// array matches the enemy experience array.
	/// </summary>
	static float[] m_BossGoldCorrect = { 5.0f, 7.0f, 20.0f };

	/// <summary>
	/// Indexed as [enemy index][model type][keyframe]. Each model type has four keyframe rows,
	/// which GetEnemyParam blends by level. In that code the first row applies at level 1, the
	/// second at 300, the third at 600 and the fourth in full from 900. The enemy rows pass nine
	/// constructor arguments.
	/// </summary>
	static EnemyParam[][][] m_EnemyParam = {
		/**
		 * Enemy1
		 */
		new EnemyParam[][] {
			/// Enemy1Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .0f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .0f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .0f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .5f, .95f, .0f,.45f,1.4f,   0), 		// [4] <LV999
			},
			/// Enemy1Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .5f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy1Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .5f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy1Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .5f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy1Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .5f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
		},
		/**
		 * Enemy2
		 */
		new EnemyParam[][] {
			/// Enemy2Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .0f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .0f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .0f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .0f,.45f,1.4f,   0), 		// [4] <LV999
			},
			/// Enemy2Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy2Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy2Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy2Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
		},
		/**
		 * Enemy3
		 */
		new EnemyParam[][] {
			/// Enemy3Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .0f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .0f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .0f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .0f,.45f,1.4f,   0), 		// [4] <LV999
			},
			/// Enemy3Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy3Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy3Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy3Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
		},
		/**
		 * Enemy4
		 */
		new EnemyParam[][] {
			/// Enemy4Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .0f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .0f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .0f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .0f,.45f,1.4f,   0), 		// [4] <LV999
			},
			/// Enemy4Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy4Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy4Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy4Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
		},
		/**
		 * Enemy5
		 */
		new EnemyParam[][] {
			/// Enemy5Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .0f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .0f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .0f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .0f,.45f,1.4f,   0), 		// [4] <LV999
			},
			/// Enemy5Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy5Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy5Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
			/// Enemy5Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(   30,   60, .8f,1.0f, .65f, .3f, .0f, .8f, 1.0f),		// [1] <LV001
				new EnemyParam( 8000, 4000, .5f, .8f, .75f, .5f,.15f,1.0f,  .7f),		// [2] <LV300
				new EnemyParam(30000,10000, .2f, .5f, .85f, .6f, .3f,1.2f,  .3f),		// [3] <LV600
				new EnemyParam(50000,15000, .0f, .2f, .95f, .85f,.45f,1.4f,   0),		// [4] <LV999
			},
		},
	};

	/// <summary>
	/// Same layout as the enemy table, but indexed by GetBossIndex. Its rows pass seven constructor
	/// arguments, so they go through a different EnemyParam constructor overload from the enemy
	/// rows.
	/// </summary>
	static EnemyParam[][][] m_BossParam = {
		/**
		 * Boss1
		 */
		new EnemyParam[][] {
			/// Boss1Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(10000,  100, .0f,.0f, .6f, 1.2f, .8f),					// [1] <LV001
				new EnemyParam(200000, 4000, .0f,.0f, .7f, 1.4f, .6f),					// [2] <LV300
				new EnemyParam(700000, 7000, .0f,.0f, .8f, 1.6f, .3f),					// [3] <LV600
				new EnemyParam(1000000,10000,.0f,.0f,.95f, 1.8f,  0),					// [4] <LV999
			},
			/// Boss1Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(10000,  100, .0f,.0f, .6f, 1.2f, .8f),					// [1] <LV001
				new EnemyParam(200000, 4000, .0f,.0f, .7f, 1.4f, .6f),					// [2] <LV300
				new EnemyParam(700000, 7000, .0f,.0f, .8f, 1.6f, .3f),					// [3] <LV600
				new EnemyParam(1000000,10000,.0f,.0f,.95f, 1.8f,  0),					// [4] <LV999
			},
			/// Boss1Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(10000,  100, .0f,.0f, .6f, 1.2f, .8f),					// [1] <LV001
				new EnemyParam(200000, 4000, .0f,.0f, .7f, 1.4f, .6f),					// [2] <LV300
				new EnemyParam(700000, 7000, .0f,.0f, .8f, 1.6f, .3f),					// [3] <LV600
				new EnemyParam(1000000,10000,.0f,.0f,.95f, 1.8f,  0),					// [4] <LV999
			},
			/// Boss1Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(10000,  100, .0f,.0f, .6f, 1.2f, .8f),					// [1] <LV001
				new EnemyParam(200000, 4000, .0f,.0f, .7f, 1.4f, .6f),					// [2] <LV300
				new EnemyParam(700000, 7000, .0f,.0f, .8f, 1.6f, .3f),					// [3] <LV600
				new EnemyParam(1000000,10000,.0f,.0f,.95f, 1.8f,  0),					// [4] <LV999
			},
			/// Boss1Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(10000,  100, .0f,.0f, .6f, 1.2f, .8f),					// [1] <LV001
				new EnemyParam(200000, 4000, .0f,.0f, .7f, 1.4f, .6f),					// [2] <LV300
				new EnemyParam(700000, 7000, .0f,.0f, .8f, 1.6f, .3f),					// [3] <LV600
				new EnemyParam(1000000,10000,.0f,.0f,.95f, 1.8f,  0),					// [4] <LV999
			},
		},
		/**
		 * Boss2
		 */
		new EnemyParam[][] {
			/// Boss2Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss2Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss2Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss2Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss2Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
		},
		/**
		 * Boss3
		 */
		new EnemyParam[][] {
			/// Boss3Type1
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss3Type2
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss3Type3
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss3Type4
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
			/// Boss3Type5
			new EnemyParam[] {						// [-] LV
				new EnemyParam(20000,  200, .0f,.0f, .6f, .8f, 1.2f),					// [1] <LV001
				new EnemyParam(300000, 6000, .0f,.0f, .7f, 1.0f, 1.0f),					// [2] <LV300
				new EnemyParam(700000,15000, .0f,.0f, .8f, 1.2f, .3f),					// [3] <LV600
				new EnemyParam(1000000,20000,.0f,.0f,.95f, 1.4f,  0),					// [4] <LV999
			},
		},
	};


	/// <summary>
	/// Transform paths, one per enemy in enum order, that GetLookAtBone returns. Each path starts
	/// with that enemy's own root name.
	/// </summary>
	static string[] m_EnemyLookAtBone = {
		"ene1/root/LookAtTarget_Gr/LookAtTarget",
		"ene2/root/LookAtTarget_Gr/LookAtTarget",
		"ene3/root/LookAtTarget_Gr/LookAtTarget",
		"ene4/root/LookAtTarget_Gr/LookAtTarget",
		"ene5/root/LookAtTarget_Gr/LookAtTarget",
	};
	/// <summary>
	/// Boss counterparts of the enemy look-at paths, indexed by GetBossIndex.
	/// </summary>
	static string[] m_BossLookAtBone = {
		"boss1/root/LookAtTarget_Gr/LookAtTarget",
		"boss2/root/LookAtTarget_Gr/LookAtTarget",
		"boss3/root/LookAtTarget_Gr/LookAtTarget",
	};

	/// <summary>
	/// Returned by GetShadowBaseBone. The paths differ in depth from enemy to enemy, so each entry
	/// has to match its own model's hierarchy.
	/// </summary>
	static string[] m_EnemyShadowBaseBone = {
		"ene1/root/transform1/A_01",
		"ene2/root/A_01",
		"ene3/root/A_01",
		"ene4/root/A_01",
		"ene5/root/A_01/A_02/A_03",
	};
	/// <summary>
	/// Boss shadow base paths, indexed by GetBossIndex.
	/// </summary>
	static string[] m_BossShadowBaseBone = {
		"boss1/root/A_01",
		"boss2/root/A_01",
		"boss3/root/A_01",
	};

	/// <summary>
	/// Returned by GetStaggerTransformName. Each is used with the same enemy's m_StaggerRingOffs in
	/// m_EnemyInfo.
	/// </summary>
	static string[] m_EnemyStaggerRingLoc = {
		"ene1/root/transform1/A_01/A_02/A_03/A_04/A_05",
		"ene2/root/A_01/A_02/A_03/A_04/A_05",
		"ene3/root/A_01",
		"ene4/root/A_01/A_02/A_03/A_04/A_05",
		"ene5/root/A_01/A_02/A_03/A_04/A_05",
	};

	/// <summary>
	/// Boss counterparts of the stagger transform paths, indexed by GetBossIndex.
	/// </summary>
	static string[] m_BossStaggerRingLoc = {
		"boss1/root/A_01/A_02/A_03",
		"boss2/root/A_01/A_02/A_03/A_04/A_05/A_06",
		"boss3/root/A_01/A_02/A_03/A_04/A_05/A_06",
	};




	/// <summary>
	/// A candidate drop: an item id and its chance in percent. In every table here each row holds
	/// two entries, at 80 and 20, which add up to 100.
	/// </summary>
	[System.Serializable]
	public class DropItem
	{
		public GameItem.eID	m_Item;
		/// <summary>
		/// Whole-number percentage. How it is rolled is up to whoever calls GetDropItems.
		/// </summary>
		public int			m_Percent;

		/// <summary>
		/// Stores both values as given, with no range check.
		/// </summary>
		public DropItem(GameItem.eID id, int per)
		{
			m_Item = id;
			m_Percent = per;
		}
	}

	/// <summary>
	/// GetDropItems indexes this table as [enemy index][model type]. The outer group is therefore
	/// picked by enemy, so the Accessory group belongs to eEnemy1 and the Meat group to eEnemy5.
	/// The rows inside each group, labelled Ene1 to Ene5, line up with model types eType1 to
	/// eType5.
	/// </summary>
	static DropItem[][][] m_EnemyDropItems = {
		/// Accessory
		new DropItem[][] {
			/// Ene1
			new DropItem[]{new DropItem(GameItem.eID.eBadAccessory, 80), new DropItem(GameItem.eID.eGoodAccessory, 20)},
			/// Ene2
			new DropItem[]{new DropItem(GameItem.eID.eBadAccessory, 80), new DropItem(GameItem.eID.eGoodAccessory, 20)},
			/// Ene3
			new DropItem[]{new DropItem(GameItem.eID.eBadAccessory, 80), new DropItem(GameItem.eID.eGoodAccessory, 20)},
			/// Ene4
			new DropItem[]{new DropItem(GameItem.eID.eGoodAccessory, 80), new DropItem(GameItem.eID.eExcellentAccessory, 20)},
			/// Ene5
			new DropItem[]{new DropItem(GameItem.eID.eGoodAccessory, 80), new DropItem(GameItem.eID.eExcellentAccessory, 20)},
		},
		/// Bone
		new DropItem[][] {
			/// Ene1
			new DropItem[]{new DropItem(GameItem.eID.eBadBone, 80), new DropItem(GameItem.eID.eGoodBone, 20)},
			/// Ene2
			new DropItem[]{new DropItem(GameItem.eID.eBadBone, 80), new DropItem(GameItem.eID.eGoodBone, 20)},
			/// Ene3
			new DropItem[]{new DropItem(GameItem.eID.eBadBone, 80), new DropItem(GameItem.eID.eGoodBone, 20)},
			/// Ene4
			new DropItem[]{new DropItem(GameItem.eID.eGoodBone, 80), new DropItem(GameItem.eID.eExcellentBone, 20)},
			/// Ene5
			new DropItem[]{new DropItem(GameItem.eID.eGoodBone, 80), new DropItem(GameItem.eID.eExcellentBone, 20)},
		},
		/// Shell
		new DropItem[][] {
			/// Ene1
			new DropItem[]{new DropItem(GameItem.eID.eBadShell, 80), new DropItem(GameItem.eID.eGoodShell, 20)},
			/// Ene2
			new DropItem[]{new DropItem(GameItem.eID.eBadShell, 80), new DropItem(GameItem.eID.eGoodShell, 20)},
			/// Ene3
			new DropItem[]{new DropItem(GameItem.eID.eBadShell, 80), new DropItem(GameItem.eID.eGoodShell, 20)},
			/// Ene4
			new DropItem[]{new DropItem(GameItem.eID.eGoodShell, 80), new DropItem(GameItem.eID.eExcellentShell, 20)},
			/// Ene5
			new DropItem[]{new DropItem(GameItem.eID.eGoodShell, 80), new DropItem(GameItem.eID.eExcellentShell, 20)},
		},
		/// Patagium
		new DropItem[][] {
			/// Ene1
			new DropItem[]{new DropItem(GameItem.eID.eBadPatagium, 80), new DropItem(GameItem.eID.eExcellentPatagium, 20)},
			/// Ene2
			new DropItem[]{new DropItem(GameItem.eID.eBadPatagium, 80), new DropItem(GameItem.eID.eExcellentPatagium, 20)},
			/// Ene3
			new DropItem[]{new DropItem(GameItem.eID.eBadPatagium, 80), new DropItem(GameItem.eID.eExcellentPatagium, 20)},
			/// Ene4
			new DropItem[]{new DropItem(GameItem.eID.eGoodPatagium, 80), new DropItem(GameItem.eID.eExcellentPatagium, 20)},
			/// Ene5
			new DropItem[]{new DropItem(GameItem.eID.eGoodPatagium, 80), new DropItem(GameItem.eID.eExcellentPatagium, 20)},
		},
		/// Meat
		new DropItem[][] {
			/// Ene1
			new DropItem[]{new DropItem(GameItem.eID.eBadMeat, 80), new DropItem(GameItem.eID.eGoodMeat, 20)},
			/// Ene2
			new DropItem[]{new DropItem(GameItem.eID.eBadMeat, 80), new DropItem(GameItem.eID.eGoodMeat, 20)},
			/// Ene3
			new DropItem[]{new DropItem(GameItem.eID.eBadMeat, 80), new DropItem(GameItem.eID.eGoodMeat, 20)},
			/// Ene4
			new DropItem[]{new DropItem(GameItem.eID.eGoodMeat, 80), new DropItem(GameItem.eID.eExcellentMeat, 20)},
			/// Ene5
			new DropItem[]{new DropItem(GameItem.eID.eGoodMeat, 80), new DropItem(GameItem.eID.eExcellentMeat, 20)},
		},
	};


	/// <summary>
	/// Indexed as [boss index][model type] by GetDropItems. The three groups (Stone, Skale, Cloth)
	/// match eBoss1 to eBoss3, and the five rows inside each group match the five model types.
	/// </summary>
	static DropItem[][][] m_BossDropItems = {
		/// Stone
		new DropItem[][] {
			/// Boss1
			new DropItem[]{new DropItem(GameItem.eID.eIronStone, 80), new DropItem(GameItem.eID.eSilverStone, 20)},
			/// Boss2
			new DropItem[]{new DropItem(GameItem.eID.eIronStone, 80), new DropItem(GameItem.eID.eSilverStone, 20)},
			/// Boss3
			new DropItem[]{new DropItem(GameItem.eID.eIronStone, 80), new DropItem(GameItem.eID.eSilverStone, 20)},
			/// Boss4
			new DropItem[]{new DropItem(GameItem.eID.eSilverStone, 80), new DropItem(GameItem.eID.eGoldStone, 20)},
			/// Boss5
			new DropItem[]{new DropItem(GameItem.eID.eSilverStone, 80), new DropItem(GameItem.eID.eGoldStone, 20)},
		},
		/// Skale
		new DropItem[][] {
			/// Boss1
			new DropItem[]{new DropItem(GameItem.eID.eBadSkale, 80), new DropItem(GameItem.eID.eGoodSkale, 20)},
			/// Boss2
			new DropItem[]{new DropItem(GameItem.eID.eBadSkale, 80), new DropItem(GameItem.eID.eGoodSkale, 20)},
			/// Boss3
			new DropItem[]{new DropItem(GameItem.eID.eBadSkale, 80), new DropItem(GameItem.eID.eGoodSkale, 20)},
			/// Boss4
			new DropItem[]{new DropItem(GameItem.eID.eGoodSkale, 80), new DropItem(GameItem.eID.eExcellentSkale, 20)},
			/// Boss5
			new DropItem[]{new DropItem(GameItem.eID.eGoodSkale, 80), new DropItem(GameItem.eID.eExcellentSkale, 20)},
		},
		/// Cloth
		new DropItem[][] {
			/// Boss1
			new DropItem[]{new DropItem(GameItem.eID.eBadCloth, 80), new DropItem(GameItem.eID.eGoodCloth, 20)},
			/// Boss2
			new DropItem[]{new DropItem(GameItem.eID.eBadCloth, 80), new DropItem(GameItem.eID.eGoodCloth, 20)},
			/// Boss3
			new DropItem[]{new DropItem(GameItem.eID.eBadCloth, 80), new DropItem(GameItem.eID.eGoodCloth, 20)},
			/// Boss4
			new DropItem[]{new DropItem(GameItem.eID.eGoodCloth, 80), new DropItem(GameItem.eID.eExcellentCloth, 20)},
			/// Boss5
			new DropItem[]{new DropItem(GameItem.eID.eGoodCloth, 80), new DropItem(GameItem.eID.eExcellentCloth, 20)},
		},
	};


	/// 敵かボスかを判定する関数
	public static eEnemyID CheckEnemyIDType(eEnemyID id)
	{
		// The ranges are half-open: eEnemyIDMax (5) and the tag values 1004 and 1005 fall outside
		// both, while 1001 gives eTypeBoss.
		if (id >= eEnemyID.eEnemy1 && id < eEnemyID.eEnemyIDMax){		return eEnemyID.eTypeEnemy;}
		if (id >= eEnemyID.eBoss1 && id < eEnemyID.eBossIDMax){			return eEnemyID.eTypeBoss;}

		// Reached for -1, for ids 5 to 999, and for ids from 1003 up.
		return eEnemyID.eInvalid;
	}

	/// 対応したデータを取るためのID判定関数
	public static int GetEnemyIndex(eEnemyID id)
	{
		// Helper.Break is given the range test and a message with the numeric id. The same test is
		// repeated below to choose what to return.
		Helper.Break(id >= eEnemyID.eEnemy1 && id < eEnemyID.eEnemyIDMax, "EnemyIDError " + (int)id);
		if (id >= eEnemyID.eEnemy1 && id < eEnemyID.eEnemyIDMax)
		{
			// Enemy ids start at 0, so the enum value is itself the array index.
			return (int)id;
		}

		// -1 is not a valid index, so a caller that uses it to index an array without checking
		// will read out of range.
		return -1;
	}

	/// 対応したデータを取るためのID判定関数
	public static int GetBossIndex(eEnemyID id)
	{
		// Same pattern as GetEnemyIndex, applied to the boss range.
		Helper.Break(id >= eEnemyID.eBoss1 && id < eEnemyID.eBossIDMax, "EnemyIDError " + (int)id);
		if (id >= eEnemyID.eBoss1 && id < eEnemyID.eBossIDMax)
		{
			// Turns 1000, 1001 and 1002 into 0, 1 and 2.
			return (int)(id - eEnemyID.eBoss1);
		}

		return -1;
	}
	
	/// <summary>
	/// Uses the same range test as the boss branch of CheckEnemyIDType, so it is true only for
	/// eBoss1 to eBoss3.
	/// </summary>
	public static bool IsBoss(eEnemyID id)
	{
		if (id >= eEnemyID.eBoss1 && id < eEnemyID.eBossIDMax)
		{
			return true;
		}

		return false;
	}




	/// 敵の情報取得（モデルレベルも含む種類と強さ）
	public static EnemyParam GetEnemyParam(eEnemyID id, eEneMdlType eneMdlLv, uint lv)
	{
		// Only the upper bound of the model type is passed to Helper.Break, so eInvalid passes
		// this test but then indexes the table at -1.
		Helper.Break(eneMdlLv < eEneMdlType.eTypeMax, "[GetEnemyParam] eneMdlLv is invalid " + (int)eneMdlLv);

		// Stays null if the id is in neither range. The level code below then indexes it.
		EnemyParam[] table = null;

		// Picks the four keyframe rows for this enemy or boss and this model type.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			table = m_EnemyParam[GetEnemyIndex(id)][(int)eneMdlLv];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			table = m_BossParam[GetBossIndex(id)][(int)eneMdlLv];
		}
		else
		{
			Helper.Break(false, "[GetEnemyParam] enemyID is invalid" + (int)id);
		}

		// a and b are the keyframe rows on either side of the level, and t is the fraction of the
		// way from a to b.
		EnemyParam a, b;
		float t;
		// The breakpoints at 300 and 600 match LvHard and LvExtra. A level of exactly 300 or 600
		// falls into the higher segment with t = 0, so it gets that row's values exactly.
		if (lv < 300)
		{
			a = table[0];
			b = table[1];
			// Maps levels 1 to 299 onto 0 up to 298/299. The lv - 1u step is done in uint
			// arithmetic before the float division.
			t = (lv - 1u) / (300 - 1.0f);
		}
		else if (lv < 600)
		{
			a = table[1];
			b = table[2];
			// For example, level 450 gives t = 150 / 300 = 0.5. A field valued 8000 in the second
			// row and 30000 in the third then comes out as 19000.
			t = (lv - 300.0f) / (600 - 300.0f);
		}
		else
		{
			a = table[2];
			b = table[3];
			// t reaches 1 at level 900 and goes up to about 1.33 at level 1000. Mathf.Lerp clamps
			// t to the range 0 to 1, so every level from 900 up gets the fourth row unchanged.
			t = (lv - 600.0f) / 300.0f;
		}

		// A new object each call, so callers can change the result without touching the shared
		// tables. Only the ten fields set below are blended.
		EnemyParam p = new EnemyParam();
		// Integer fields are blended as floats and then cast back, which drops the fraction. For
		// example, 19000.7 becomes 19000.
		p.m_HP = (int)Mathf.Lerp((float)a.m_HP, (float)b.m_HP, t);
		// The maximum is set from the blended value, so the result starts at full health.
		p.m_HP_MAX = p.m_HP;
		p.m_ATK = (int)Mathf.Lerp((float)a.m_ATK, (float)b.m_ATK, t);
		p.m_DEF = (int)Mathf.Lerp((float)a.m_DEF, (float)b.m_DEF, t);
		p.m_ThinkMin = Mathf.Lerp(a.m_ThinkMin, b.m_ThinkMin, t);
		p.m_ThinkMax = Mathf.Lerp(a.m_ThinkMax, b.m_ThinkMax, t);
		p.m_AtkFreq = Mathf.Lerp(a.m_AtkFreq, b.m_AtkFreq, t);
		p.m_AtkWait = Mathf.Lerp(a.m_AtkWait, b.m_AtkWait, t);
		p.m_ComboFreq = Mathf.Lerp(a.m_ComboFreq, b.m_ComboFreq, t);
		p.m_CounterFreq = Mathf.Lerp(a.m_CounterFreq, b.m_CounterFreq, t);
		p.m_AtkSpeed = Mathf.Lerp(a.m_AtkSpeed, b.m_AtkSpeed, t);

		return p;
	}


	/// 視線を向けるボーン名を取得
	public static string GetLookAtBone(eEnemyID id)
	{
		// Same pattern as the other accessors: sort the id, turn it into an index, then read the
		// enemy or boss array.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyLookAtBone[idx];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossLookAtBone[idx];
		}

		Helper.Break(false, "[GetLookAtBone] invalid id" + (int)id);

		// Returned only after the Helper.Break call for an id in neither range.
		return string.Empty;
	}

	/// 影が出る基準骨の名前を取得
	public static string GetShadowBaseBone(eEnemyID id)
	{
		// Returns the transform path that a shadow is placed from, picked by enemy or boss index.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyShadowBaseBone[idx];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossShadowBaseBone[idx];
		}

		Helper.Break(false, "[GetShadowBaseBone] invalid id" + (int)id);

		// Fallback for an id in neither range.
		return string.Empty;
	}

	/// 近距離位置と長距離位置の中間の距離を返す
	public static float GetOffset(eEnemyID id)
	{
		// The midpoint of the near and far distances. Enemy1 gives (2 + 7) / 2 = 4.5, and
		// CalculateEnemyPosition uses this value as the spawn distance.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return Mathf.Lerp(m_EnemyInfo[idx].m_Near, m_EnemyInfo[idx].m_Far, 0.5f);
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			// Every boss entry has near equal to far, so this returns 5.
			return Mathf.Lerp(m_BossInfo[idx].m_Near, m_BossInfo[idx].m_Far, 0.5f);
		}

		Helper.Break(false, "GetOffset " + (int)id);

		// A zero offset would put a spawn point right at the player's flattened position.
		return 0.0f;
	}




	/// ステージの出現限界距離最小値を取得
	public static float GetNearLimit(eEnemyID id)
	{
		// Returns the near distance from m_EnemyInfo or m_BossInfo.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyInfo[idx].m_Near;
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_Near;
		}

		Helper.Break(false, "GetNearLimit " + (int)id);

		return 0.0f;
	}

	/// ステージの出現限界距離最大値を取得
	public static float GetFarLimit(eEnemyID id)
	{
		// Returns the far distance. For bosses it equals the near distance.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyInfo[idx].m_Far;
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_Far;
		}

		Helper.Break(false, "GetFarLimit " + (int)id);

		return 0.0f;
	}



	/// 敵の移動角度を取得
	public static float GetMoveAngle(eEnemyID id)
	{
		// All five enemies have 70 here and all bosses have 0.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyInfo[idx].m_MoveAngle;
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_MoveAngle;
		}

		Helper.Break(false, "GetMoveAngle " + (int)id);

		return 0.0f;
	}

	/// 敵の移動速度を取得
	public static float GetMoveSpeed(eEnemyID id)
	{
		// Boss3's table value is 0.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyInfo[idx].m_MoveSpeed;
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_MoveSpeed;
		}

		Helper.Break(false, "GetMoveSpeed " + (int)id);

		return 0.0f;
	}
















	/// 敵がのけぞる時に使うパーティクルを置く函数
	public static string GetStaggerTransformName(eEnemyID id)
	{
		// Returns a transform path for the stagger effect. GetStaggerRingOffs gives the offset
		// that goes with it.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyStaggerRingLoc[idx];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossStaggerRingLoc[idx];
		}

		Helper.Break(false, "GetStaggerTransformName " + (int)id);

		// Unlike the other string lookups, this fallback is null rather than an empty string, so
		// callers need a null check.
		return null;
	}

	/// 敵がのけぞる時に使うパーティクルのオフセット量を置く函数
	public static Vector3 GetStaggerRingOffs(eEnemyID id)
	{
		// Returns the offset from m_EnemyInfo or m_BossInfo, and Vector3.zero for an id in neither
		// range.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyInfo[idx].m_StaggerRingOffs;
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_StaggerRingOffs;
		}

		Helper.Break(false, "GetStaggerRingOffs " + (int)id);

		return Vector3.zero;
	}

	/// 敵がランダムに動くかどうかを返す函数
	public static bool IsRandomMoveEnable(eEnemyID id)
	{
		// True for every enemy entry and false for every boss entry in the tables.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EnemyInfo[idx].m_RndMove;
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_RndMove;
		}

		Helper.Break(false, "IsRandomMoveEnable " + (int)id);

		return false;
	}

	/// ゲームシーンの呼び出すシーン名を返す函数
	public static string GetSceneName(eEnemyID id, eEneMdlType eneMdlType)
	{
		// Checks both ends of the model-type range, unlike GetEnemyParam, which checks only the
		// upper one.
		Helper.Break(eEneMdlType.eInvalid < eneMdlType && eneMdlType < eEneMdlType.eTypeMax, "GetSceneName ID" + (int)id + " Type" + (int)eneMdlType);

		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			// For example, eEnemy3 with eType2 reads index 2 of the enemy info and index 1 of its
			// scene names, giving "Ene3Type2".
			return m_EnemyInfo[idx].m_SceneName[(int)eneMdlType];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossInfo[idx].m_SceneName[(int)eneMdlType];
		}

		Helper.Break(false, "GetSceneName ID" + (int)id + " Type" + (int)eneMdlType);

		return string.Empty;
	}





	/// プレイヤーの向いている方向から見て、敵が誕生する座標を計算する函数
	public static Vector3 CalculateEnemyPosition(Transform player, Vector3 forward, eEnemyID id)
	{
		// The player's height is dropped, so the result always has y = 0.
		Vector3 target = new Vector3(player.position.x, 0.0f, player.position.z);
		Vector3 pos;

		pos = new Vector3();
		// Steps back along the negative forward direction by the id's midpoint distance. This is a
		// true distance only if forward has length 1.
		pos = -forward * GetOffset(id);
		// Cleared so that a tilted forward vector does not lift or lower the spawn point.
		pos.y = 0.0f;

		// For example, a player at (10, 3, 4) facing (0, 0, 1), with Enemy1's offset of 4.5, gives
		// (10, 0, -0.5).
		target += pos;
		

		return target;
	}


	/// 指定した敵がドロップするものと、ドロップ率を返す函数
	public static DropItem[] GetDropItems(eEnemyID id, eEneMdlType eneMdlType)
	{
		// The model type is not range-checked here. It must be eType1 to eType5, the only valid
		// indices of the inner arrays.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			// Returns the shared row itself, not a copy, so changes to its entries affect later
			// calls too.
			return m_EnemyDropItems[idx][(int)eneMdlType];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			// Boss index 0 to 2 picks the Stone, Skale or Cloth group, and the model type picks
			// the row inside it.
			return m_BossDropItems[idx][(int)eneMdlType];
		}

		Helper.Break(false, "GetDropItems ID" + (int)id + " Type" + eneMdlType);

		return null;
	}


	/// 指定したIDの名前を取得
	public static string GetName(eEnemyID id, eEneMdlType eneMdlType)
	{
		// Message ids are grouped in blocks of five per enemy or boss, one per model type,
		// starting at 3050000. The five enemies take 3050000 to 3050024.
		if (id < eEnemyID.eEnemyIDMax)
		{
			// For example, eEnemy3 (2) with eType4 (3) gives 3050000 + 10 + 3 = 3050013.
			return GameMessage.Get((GameMessage.eID)(3050000 + (int)id*5 + (int)eneMdlType));
		}
		else if (id < eEnemyID.eBossIDMax)
		{
			int eneID = (int)(id - eEnemyID.eBoss1);
			// Boss ids continue right after the enemy block. eBoss2 with eType1 gives 3050025 + 5
			// + 0 = 3050030.
			return GameMessage.Get((GameMessage.eID)(3050025 + eneID*5 + (int)eneMdlType));
		}

		// Ids from eBossIDMax up get null, with no Helper.Break call.
		return null;
	}


	/// 経験値補正値を返す
	public static float GetExpCorrect(eEnemyID id)
	{
		// Returns a per-id multiplier from the experience arrays. Boss3's 20.0 is the largest.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EneExpCorrect[idx];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossExpCorrect[idx];
		}

		Helper.Break(false, "[GetExpCorrect] invalid id" + (int)id);

		// 1.0 is the fallback for an id in neither range. As a multiplier it leaves a value
		// unchanged.
		return 1.0f;
	}

	/// ゴールド補正値を返す
	public static float GetGoldCorrect(eEnemyID id)
	{
		// Works the same way as GetExpCorrect, but reads the gold arrays.
		if (CheckEnemyIDType(id) == eEnemyID.eTypeEnemy)
		{
			int idx = GetEnemyIndex(id);
			return m_EneGoldCorrect[idx];
		}
		else if (CheckEnemyIDType(id) == eEnemyID.eTypeBoss)
		{
			int idx = GetBossIndex(id);
			return m_BossGoldCorrect[idx];
		}

		Helper.Break(false, "[GetGoldCorrect] invalid id" + (int)id);

		// As with the experience fallback, 1.0 leaves a value unchanged when it is multiplied.
		return 1.0f;
	}


}
