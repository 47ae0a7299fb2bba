/// <summary>
/// A static lookup table of map data for each field: scene name, texture size, map offsets and
/// size, and the message IDs for the tower, map and floor labels. GetMapInfo indexes the array
/// directly by the integer value of a field ID, so the entry order must follow the field ID enum;
/// GetSceneName and GetLocationName both read from that entry. GetLocationName builds the displayed
/// place name by joining a difficulty-dependent prefix with the map and floor labels.
/// </summary>
public static class MapData
{
  /// <summary>
  /// MapInfo is a value type, so GetMapInfo hands out copies, and changing one does not alter the
  /// table.
  /// </summary>
  public struct MapInfo
  {
    public string m_SceneName;
    public int     m_TexSize;
    public float   m_Mapx;
    public float m_Mapy;
    public float m_MapSize;

    // マップ画面の表記
    public GameMessage.eID m_TowerName;
    public GameMessage.eID m_MapName;
    public GameMessage.eID m_FloorName;

    public MapInfo(string name, int texsize, float mapx, float mapy, GameMessage.eID tower, GameMessage.eID mapname, GameMessage.eID floor)
    {
      m_SceneName = name;
      m_TexSize = texsize;
      m_Mapx = mapx;
      m_Mapy  = mapy;
      // Every entry gets the same map size of 102, because the constructor has no parameter for
      // it.
      m_MapSize = 102.0f;

      m_TowerName = tower;
      m_MapName = mapname;
      m_FloorName = floor;
    }
  }

  /// <summary>
  /// There are 25 entries: seven for each of levels 1 to 3 (six floors and a boss room), three boss
  /// rooms for level 4, and a last entry with no scene name whose tower slot holds a village
  /// message.
  /// </summary>
  private static MapInfo[] m_MapInfoArray = new MapInfo[]
  {
    new MapInfo("MapLv1fl1", 128, 0f, -40f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eFloor01),
    new MapInfo("MapLv1fl2", 128, -2f, -41f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eFloor02),
    new MapInfo("MapLv1fl3", 128, -34f, -41f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eFloor03),
    new MapInfo("MapLv1fl4", 128, -33f, -41f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eFloor04),
    new MapInfo("MapLv1fl5", 128, 36f, 39f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eFloor05),
    new MapInfo("MapLv1fl6", 128, -1f, -39f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eFloor06),
    new MapInfo("MapLv1bsrm", 128, 0f, -15f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName01, GameMessage.eID.eBossFloor),

    new MapInfo("MapLv2fl1", 128, -10f, -16f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eFloor01),
    new MapInfo("MapLv2fl2", 128, 32f, -35f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eFloor02),
    new MapInfo("MapLv2fl3", 128, -1f, -41f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eFloor03),
    new MapInfo("MapLv2fl4", 128, -15f, 36f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eFloor04),
    new MapInfo("MapLv2fl5", 128, -29f, 36f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eFloor05),
    new MapInfo("MapLv2fl6", 128, -15f, 27f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eFloor06),
    new MapInfo("MapLv2bsrm", 128, 0f, -15f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName02, GameMessage.eID.eBossFloor),

    new MapInfo("MapLv3fl1", 128, -33f, -41f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eFloor01),
    new MapInfo("MapLv3fl2", 128, -2f, 39f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eFloor02),
    new MapInfo("MapLv3fl3", 128, -40f, -20f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eFloor03),
    new MapInfo("MapLv3fl4", 128, 6f, 39f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eFloor04),
    new MapInfo("MapLv3fl5", 128, 34f, 39f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eFloor05),
    new MapInfo("MapLv3fl6", 128, 3f, 39f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eFloor06),
    new MapInfo("MapLv3bsrm", 128, 0f, -15f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName03, GameMessage.eID.eBossFloor),

    new MapInfo("MapLv4bsrm0", 128, 0f, -15f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName04, GameMessage.eID.eGateKeeperFloor),
    new MapInfo("MapLv4bsrm1", 128, 0f, -15f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName04, GameMessage.eID.eBossFloor),
    new MapInfo("MapLv4bsrm2", 128, 0f, -15f, GameMessage.eID.eTowerName01, GameMessage.eID.eMapName04, GameMessage.eID.eLastBossFloor),

    new MapInfo(string.Empty, 128, 0f, 0f, GameMessage.eID.eEmileVillage, GameMessage.eID.eInvalid, GameMessage.eID.eInvalid),
  };

  public static MapInfo GetMapInfo(GameFieldInfo.eFieldID fldID)
  {
    // There is no bounds check: an ID whose integer value is negative, or 25 or more, throws
    // IndexOutOfRangeException.
    return m_MapInfoArray[(int)fldID];
  }

  public static string GetSceneName(GameFieldInfo.eFieldID fldID)
  {
    MapInfo mapInfo = GetMapInfo(fldID);
    return mapInfo.m_SceneName;
  }

  public static string GetLocationName(GameFieldInfo.eFieldID fldID)
  {
    // This check runs before any lookup, so eInvalid never reaches the array here.
    if (fldID == GameFieldInfo.eFieldID.eInvalid)
    {
      return "Unknown";
    }

	  MapInfo mapInfo = MapData.GetMapInfo(fldID);

    GameSystem gs = GameSystem.Instance;

    // The village shows only its entry's tower-name message, with no prefix, map or floor.
    if ( fldID == GameFieldInfo.eFieldID.eVillage )
    {
      return GameMessage.Get(mapInfo.m_TowerName);
    }

	  // The prefix message ID is a base value plus the difficulty index, so each difficulty has
	  // its own prefix; for example, difficulty 2 reads the ID two past the base.
	  string locationName = GameMessage.Get((GameMessage.eID)(3000055 + (int)gs.GetDifficulty()));
	  // An invalid map or floor ID is simply left out, so when both are absent the result is the
	  // prefix alone.
	  if ( mapInfo.m_MapName != GameMessage.eID.eInvalid )
	  {
	    // The map name is joined with a space, but the floor name is appended directly, so prefix
	    // P, map M and floor F give P MF.
	    locationName += " " + GameMessage.Get(mapInfo.m_MapName);
	  }
	  if ( mapInfo.m_FloorName != GameMessage.eID.eInvalid )
	  {
	    locationName += GameMessage.Get(mapInfo.m_FloorName);
	  }

	  return locationName;
  }
}
