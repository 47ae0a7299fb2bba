// 結晶の迷宮内部で参照を共有しているのでシステムがわで消えないようになっている

public class LabyrinthData
{
  /// <summary>
  /// Holds the progress for one difficulty: the highest floor reached, plus two bit-flag arrays
  /// with one 32-bit word per field ID.
  /// </summary>
  public class SolientesTowerData
  {
    // 最終踏破フロア
    public GameFieldInfo.eFieldID m_AchieveFldID;

    // 出現物（ItemSymbolやSlip等）についてのWPが残っているかどうかのフラグ
    public int[] m_FOWithPermFlag;

    // TreasureBoxが開封されているかを覚えておくフラグ
    public int[] m_TreasureBoxFlag;

    public SolientesTowerData()
    {
      // The 24 entries match the field-ID limit checked by the flag methods below.
      m_FOWithPermFlag = new int[24];
      m_TreasureBoxFlag = new int[24];

      Init();
    }

    public void Init()
    {
      m_AchieveFldID = GameFieldInfo.eFieldID.eField_00_lv1fl1;

      for (int i=0; i<m_FOWithPermFlag.Length; i++)
      {
        m_FOWithPermFlag[i] = 0;
      }

      for (int i=0; i<m_TreasureBoxFlag.Length; i++)
      {
        m_TreasureBoxFlag[i] = 0;
      }
    }
  }

  /// <summary>
  /// Holds three copies, which the flag methods index by the current difficulty.
  /// </summary>
  private SolientesTowerData[] m_SolientesTowerData;

  public LabyrinthData()
  {
    m_SolientesTowerData = new SolientesTowerData[3];
    for (int i=0; i<3; i++)
    {
      m_SolientesTowerData[i] = new SolientesTowerData();
    }
  }

  public void Init()
  {
    foreach (SolientesTowerData solientesTowerData in m_SolientesTowerData)
    {
      solientesTowerData.Init();
    }
  }

  /// <summary>
  /// Returns the live array rather than a copy, so callers share and can change the same objects.
  /// </summary>
  public SolientesTowerData[] GetSolientesTowerData()
  {
    return m_SolientesTowerData;
  }

  public bool IsFlagOn(int foRegistIdx)
  {
    GameSystem gs = GameSystem.Instance;
    // For a labyrinth ID of 3 or more, or a field ID beyond 23, there are no flags: lookups return
    // false and setters do nothing.
    if ((int)gs.GetLabyrinthID() >= 3)
    {
      return false;
    }
    if ((int)gs.GetFieldID() >= 24)
    {
      return false;
    }

    // The index is masked to 0..31, so index 5 tests mask 32 (1 << 5) and index 37 maps to the
    // same bit; the word is chosen by the current difficulty and field ID.
    return ( ( 0 != ( (1 << (foRegistIdx & 0x1F) ) & m_SolientesTowerData[(int)gs.GetDifficulty()].m_FOWithPermFlag[(int)gs.GetFieldID()] ) ) );
  }

  public void FlagOn(int foRegistIdx)
  {
    GameSystem gs = GameSystem.Instance;
    if ((int)gs.GetLabyrinthID() >= 3)
    {
      return;
    }
    if ((int)gs.GetFieldID() >= 24)
    {
      return;
    }

    // Flags are only ever set here; they are cleared only through Init.
    m_SolientesTowerData[(int)gs.GetDifficulty()].m_FOWithPermFlag[(int)gs.GetFieldID()] |= (1 << (foRegistIdx & 0x1F));
  }

  public bool IsTreasureBoxOpened(int foRegistIdx)
  {
    GameSystem gs = GameSystem.Instance;
    if ((int)gs.GetLabyrinthID() >= 3)
    {
      return false;
    }
    if ((int)gs.GetFieldID() >= 24)
    {
      return false;
    }

    return ( ( 0 != ( (1 << (foRegistIdx & 0x1F) ) & m_SolientesTowerData[(int)gs.GetDifficulty()].m_TreasureBoxFlag[(int)gs.GetFieldID()] ) ) );
  }

  /// <summary>
  /// Uses the same indexing as FlagOn, but on the treasure-box array.
  /// </summary>
  public void OpenTreasureBox(int foRegistIdx)
  {
    GameSystem gs = GameSystem.Instance;
    if ((int)gs.GetLabyrinthID() >= 3)
    {
      return;
    }
    if ((int)gs.GetFieldID() >= 24)
    {
      return;
    }

    m_SolientesTowerData[(int)gs.GetDifficulty()].m_TreasureBoxFlag[(int)gs.GetFieldID()] |= (1 << (foRegistIdx & 0x1F));
  }
}
