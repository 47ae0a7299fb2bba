// フィールド（迷宮のフロア）の定義
// eFieldID の並びは MapData.m_MapInfoArray と LabyrinthData のフラグ配列（24フロア）の添字と一致させること

public static class GameFieldInfo
{
  /// <summary>
  /// The labyrinth members run from 0 to 23 in blocks of FLOOR_NUM_PER_LEVEL. GetLevelID and
  /// GetFloorID work the level and floor out of the numeric value, so inserting or reordering
  /// members shifts every lookup.
  /// </summary>
  public enum eFieldID
  {
    /// <summary>
    /// At -1 this value lies below the labyrinth range, so IsLabyrinth rejects it and the level and
    /// floor lookups return their own eInvalid.
    /// </summary>
    eInvalid = -1,

    // レベル１
    eField_00_lv1fl1 = 0,
    eField_00_lv1fl2,
    eField_00_lv1fl3,
    eField_00_lv1fl4,
    eField_00_lv1fl5,
    eField_00_lv1fl6,
    eField_00_lv1bsrm0,

    // レベル２
    eField_00_lv2fl1,
    eField_00_lv2fl2,
    eField_00_lv2fl3,
    eField_00_lv2fl4,
    eField_00_lv2fl5,
    eField_00_lv2fl6,
    eField_00_lv2bsrm0,

    // レベル３
    eField_00_lv3fl1,
    eField_00_lv3fl2,
    eField_00_lv3fl3,
    eField_00_lv3fl4,
    eField_00_lv3fl5,
    eField_00_lv3fl6,
    eField_00_lv3bsrm0,

    // レベル４（ボス部屋のみ）
    eField_00_lv4bsrm0,
    /// <summary>
    /// Level 4 begins at 21, which is 3 × 7, so 21, 22 and 23 all divide to level index 3 in
    /// GetLevelID. GetFloorID then offsets them from 21 onto eBossRoom0 to eBossRoom2.
    /// </summary>
    eField_00_lv4bsrm1,
    eField_00_lv4bsrm2,

    // 村
    eVillage,

    // 迷宮の範囲（最大HPの減衰を受ける範囲）
    eStartProtection = eField_00_lv1fl1,
    /// <summary>
    /// eLastFieldID equals 23, so eVillage (24) falls outside IsLabyrinth. These aliases repeat
    /// existing values, which is why name-based lookups in GameSystem filter them out.
    /// </summary>
    eLastFieldID = eField_00_lv4bsrm2,

    // チェックポイント（各レベルの４フロア目）
    eLv04_LM_B = eField_00_lv1fl4,
    eLv07_UM_B = eField_00_lv2fl4,
    eLv13_UM_B = eField_00_lv3fl4,
  }

  public enum eLevelID
  {
    eInvalid = -1,
    eLevel1,
    eLevel2,
    eLevel3,
    eLevel4,
    eMax,
  }

  public enum eFloorID
  {
    eInvalid = -1,
    eFloor1,
    eFloor2,
    eFloor3,
    eFloor4,
    eFloor5,
    eFloor6,
    eBossRoom0,   // レベル１～３のボス部屋、レベル４の門番部屋
    eBossRoom1,
    eBossRoom2,
  }

  // レベル１～３は６フロア＋ボス部屋
  public const int FLOOR_NUM_PER_LEVEL = 7;

  // 各レベルの入口フロア（村から出発する先）
  private static eFieldID[] m_GoOutFieldID = new eFieldID[]
  {
    eFieldID.eField_00_lv1fl1,
    eFieldID.eField_00_lv2fl1,
    eFieldID.eField_00_lv3fl1,
    eFieldID.eField_00_lv4bsrm0,
  };

  public static bool IsLabyrinth(eFieldID fldID)
  {
    return ( fldID >= eFieldID.eField_00_lv1fl1 && fldID <= eFieldID.eLastFieldID );
  }

  public static eLevelID GetLevelID(eFieldID fldID)
  {
    if (!IsLabyrinth(fldID))
    {
      return eLevelID.eInvalid;
    }
    // Integer division by 7 gives the level index; e.g. eField_00_lv2fl4 = 10 gives 1, which is
    // eLevel2. For the current members the quotient is at most 3, and any larger quotient is
    // pinned to eLevel4.
    int level = (int)fldID / FLOOR_NUM_PER_LEVEL;
    if (level >= (int)eLevelID.eMax)
    {
      level = (int)eLevelID.eLevel4;
    }
    return (eLevelID)level;
  }

  public static eFloorID GetFloorID(eFieldID fldID)
  {
    eLevelID level = GetLevelID(fldID);
    if (level == eLevelID.eInvalid)
    {
      return eFloorID.eInvalid;
    }
    if (level == eLevelID.eLevel4)
    {
      return (eFloorID)((int)eFloorID.eBossRoom0 + ((int)fldID - (int)eFieldID.eField_00_lv4bsrm0));
    }
    // The offset inside the level's block is the floor; e.g. eField_00_lv3bsrm0 = 20 minus 2 × 7
    // gives 6, which is eBossRoom0.
    return (eFloorID)((int)fldID - (int)level * FLOOR_NUM_PER_LEVEL);
  }

  public static bool IsBossFloor(eFieldID fldID)
  {
    // Invalid IDs and eVillage yield eFloorID.eInvalid (-1), which is below eBossRoom0, so they
    // never count as boss floors.
    return ( GetFloorID(fldID) >= eFloorID.eBossRoom0 );
  }

  public static eFieldID GetGoOutFieldID(int level)
  {
    // level is a zero-based eLevelID index; values outside 0 to 3 return eInvalid instead of
    // throwing.
    if (level < 0 || level >= m_GoOutFieldID.Length)
    {
      return eFieldID.eInvalid;
    }
    return m_GoOutFieldID[level];
  }

  // 「第１層」などのレベル名
  public static string GetLevelName(eFieldID fldID)
  {
    // Only eInvalid is short-circuited; every other ID, eVillage included, goes to
    // MapData.GetMapInfo.
    return (fldID == eFieldID.eInvalid) ? string.Empty : GetName(MapData.GetMapInfo(fldID).m_MapName);
  }

  // 「１Ｆ」などのフロア名
  public static string GetFloorName(eFieldID fldID)
  {
    return (fldID == eFieldID.eInvalid) ? string.Empty : GetName(MapData.GetMapInfo(fldID).m_FloorName);
  }

  private static string GetName(GameMessage.eID msgID)
  {
    // A map entry with no message ID for the name yields an empty string rather than a message
    // lookup.
    return (msgID == GameMessage.eID.eInvalid) ? string.Empty : GameMessage.Get(msgID);
  }

}
