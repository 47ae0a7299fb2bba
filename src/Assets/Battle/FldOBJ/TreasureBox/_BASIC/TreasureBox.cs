/*
 * Treasure chest on the field. Its opened state is kept in LabyrinthData under m_RegistIdx, so
 * Start shows the lid already open for a chest opened earlier. Open records the state and plays
 * the sound effect. LateUpdate then swings the lid over OPEN_FRAME frames and tints the meshes
 * with the field colour, pulsing while the chest has focus. Callers wait on IsCompleteToOpen and
 * place the player with GetPositionToOpen and GetDirToOpen. The defeated-guardian flag is held
 * only in this object.
 */
using UnityEngine;

// 宝箱
// 開封済みかどうかは LabyrinthData に、フィールド・難易度ごとに登録番号のビットで覚える
public class TreasureBox : FieldObject
{
  // 中身
  public GameItem.eID m_Item = GameItem.eID.eInvalid;

  // 開けるのに必要な鍵
  public GameItem.eID m_Key = GameItem.eID.eInvalid;

  // 宝箱を守る敵（m_EneID が eInvalid ならいない）
  public GameEnemyInfo.EnemyDescriptor m_EneDesc;

  // 開けるときに立つ位置（宝箱の正面からの距離）
  public float m_DistToOpen = 1.0f;

  // 蓋が開くまでのフレーム
  public const float OPEN_FRAME = 15f;

  private Transform m_ThisTransform;
  private Transform m_LidTransform;
  private MeshRenderer[] m_mrArray;
  private SndPlayer m_SE;
  private float m_OpenFrame;
  private bool m_bFocus;
  private bool m_bBeatedEnemy;

  void Awake()
  {
    m_ThisGO = this.gameObject;
    m_ID = eID.eTreasureBox;
    m_ThisTransform = transform;
    m_OpenFrame = 0f;
    m_bFocus = false;
    m_bBeatedEnemy = false;

    RegistTreasureBoxToFieldObjectManager();
  }

  void Start()
  {
    m_mrArray = GetComponentsInChildren<MeshRenderer>();
    m_SE = GetComponentInChildren<SndPlayer>();
    foreach (Transform tr in GetComponentsInChildren<Transform>())
    {
      // Every transform whose name contains "Lid" is checked, and the last one found is kept. If
      // none matches, UpdateLid does nothing.
      if (tr.gameObject.name.Contains("Lid"))
      {
        m_LidTransform = tr;
      }
    }
    Helper.SetRenderOrder(m_mrArray, 1012);

    // 開封済みなら蓋を開けておく
    if (IsOpened())
    {
      // Jumps straight to the end frame, so a chest opened before is shown open with no animation.
      m_OpenFrame = OPEN_FRAME;
      UpdateLid();
    }
  }

  void LateUpdate()
  {
    GameSystem gs = GameSystem.Instance;
    Field field = gs.GetField();
    if (field != null)
    {
      Color color = field.GetFieldColor();
      if (m_bFocus && !IsOpened())
      {
        // 注目中は明滅させる
        float f = 0.8f + 0.2f * Mathf.Sin(Time.time * 8f);
        color = new Color(color.r * f, color.g * f, color.b * f, color.a);
      }
      Helper.SetRenderColor(m_mrArray, color);
    }

    // 開ける間はプレイヤー以外を止めている（eWorldExceptPlayer）ので、蓋はワールド停止のときだけ止める
    if (gs.IsPaused(GameSystem.ePause.eWorld))
    {
      return;
    }

    if (IsOpened() && m_OpenFrame < OPEN_FRAME)
    {
      // Advances by Frame.delta and clamps at OPEN_FRAME. Open resets the counter to 0, which
      // starts this animation.
      m_OpenFrame = Mathf.Min(m_OpenFrame + Frame.delta, OPEN_FRAME);
      UpdateLid();
    }
  }

  private void UpdateLid()
  {
    if (m_LidTransform != null)
    {
      // The angle grows in a straight line from 0 to -110 degrees, for example -55 degrees at
      // frame 7.5.
      m_LidTransform.localEulerAngles = new Vector3(-110f * m_OpenFrame / OPEN_FRAME, 0f, 0f);
    }
  }

  // 登録されている（フィールド上で有効な）宝箱か
  public bool IsValid()
  {
    return m_RegistIdx >= 0 && m_ThisGO != null && m_ThisGO.activeSelf;
  }

  public bool IsOpened()
  {
    // Until the chest is registered (index 0 or more), it always reads as unopened.
    if (m_RegistIdx < 0)
    {
      return false;
    }
    return UserData.Instance.GetLabyrinthData().IsTreasureBoxOpened(m_RegistIdx);
  }

  public void Open()
  {
    if (IsOpened())
    {
      return;
    }
    UserData.Instance.GetLabyrinthData().OpenTreasureBox(m_RegistIdx);
    m_OpenFrame = 0f;
    if (m_SE != null)
    {
      m_SE.ReqPlay();
    }
  }

  // 蓋が開ききったか
  public bool IsCompleteToOpen()
  {
    return IsOpened() && m_OpenFrame >= OPEN_FRAME;
  }

  public GameItem.eID GetItem() { return m_Item; }

  public GameItem.eID GetKey() { return m_Key; }

  public GameEnemyInfo.EnemyDescriptor GetEnemyDesc() { return m_EneDesc; }

  // 宝箱を守る敵がまだいるか
  public bool IsExistEnemy()
  {
    // True only while a guardian is set (an enemy ID other than eInvalid) and BeatedEnemy has not
    // been called.
    return !m_bBeatedEnemy && m_EneDesc != null && m_EneDesc.m_EneID != GameEnemyInfo.eEnemyID.eInvalid;
  }

  // 宝箱を守る敵を倒した
  public void BeatedEnemy()
  {
    m_bBeatedEnemy = true;
  }

  // プレイヤーが開けようとしている宝箱か
  public void Focus(bool bFocus)
  {
    m_bFocus = bFocus;
  }

  // 開けるときの立ち位置
  public Vector3 GetPositionToOpen()
  {
    // The spot m_DistToOpen units in front of the chest, along its forward axis.
    return m_ThisTransform.position + m_ThisTransform.forward * m_DistToOpen;
  }

  // 開けるときの向き（宝箱の方を向く）
  public Vector3 GetDirToOpen()
  {
    // Faces back toward the chest, flattened to the horizontal plane.
    Vector3 dir = -m_ThisTransform.forward;
    dir.y = 0f;
    return dir.normalized;
  }
}
