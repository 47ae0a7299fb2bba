/// <summary>
/// Marks a field spot that leads to another scene, holding the destination scene, start point and
/// message ID for other code to read.
/// </summary>
public class SceneChanger : FieldObject
{
  // 移動先シーン名
  public string m_NextSceneName;

  // 移動先スタートポイント
  public string m_NextStartPointName;

  // メッセージ
  public GameMessage.eID m_MsgID = GameMessage.eID.eInvalid;

  void Awake()
  {
    m_ThisGO = this.gameObject;
  }

	// Use this for initialization
	void Start ()
  {
    m_ID = eID.eSceneChanger;
    // Both names pass through Helper.CheckAvailableString once at start, so the getters return the
    // processed values.
    m_NextSceneName = Helper.CheckAvailableString(m_NextSceneName);
    m_NextStartPointName = Helper.CheckAvailableString(m_NextStartPointName);
  }

  // メッセージ取得
  public GameMessage.eID GetMessageID()
  {
    return m_MsgID;
  }

  // シーン名の取得
  public string GetNextSceneName()
  {
    return m_NextSceneName;
  }

  // スタートポイント名の取得
  public string GetNextStartPointName()
  {
    return m_NextStartPointName;
  }
}
