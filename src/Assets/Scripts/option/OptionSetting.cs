/*
 * Shared option page that draws a label, a value and a minus/plus button pair for each eRow, and
 * writes changes straight into the SystemData held by UserData. Init must run first to find the
 * SpriteManager the buttons use. PageStart builds the rows, Controller polls the buttons each
 * frame, and PageClear removes them and saves system data. m_IsPage keeps Controller and PageClear
 * off rows that were never built, and m_Defocus grays the buttons and skips input.
 */
using UnityEngine;

//!< オプション設定（タイトルのオプション画面・メニューのオプションページ共通）
//!< サウンド ON/OFF, BGM 音量, SE 音量, カメラ, メッセージ速度, オートセーブ を SystemData に書き込む
public class OptionSetting : MonoBehaviour
{
  public enum eRow
  {
    eSound,       //!< サウンド ON/OFF
    eBGM,         //!< BGM 音量
    eSE,          //!< SE 音量
    eCamera,      //!< カメラ（水平）
    eMessSpeed,   //!< メッセージ速度
    eAutoSave,    //!< オートセーブ
    eMax,
  };

  public const float  VOLUME_STEP     = 0.1f;
  public const int    MESS_SPEED_MAX  = 4;
  public const float  ROW_TOP         = 60f;    //!< 一行目の Y（UI座標）
  public const float  ROW_HEIGHT      = 30f;
  public const float  LABEL_X         = -180f;
  public const float  MINUS_X         = 40f;    //!< 「－」「OFF」ボタンの X
  public const float  PLUS_X          = 140f;   //!< 「＋」「ON」ボタンの X
  public const float  VALUE_X         = 90f;

  /// <summary>
  /// One name per row, in eRow order, read by index in PageStart.
  /// </summary>
  private static string[] m_RowName = { "Sound", "BGM", "SE", "Camera", "Message speed", "Auto save" };

  protected SpriteManager spriteManager;
  protected bool          m_Defocus;

  private UIButton[]  m_MinusButton;
  private UIButton[]  m_PlusButton;
  private DrawText[]  m_Label;
  private DrawText[]  m_Value;
  private bool        m_IsPage;

  public virtual void Init()
  {
    spriteManager = GetComponentInChildren<SpriteManager>();
    if(spriteManager == null){
      // Fallback when no child SpriteManager exists; if neither is found, spriteManager stays
      // null.
      GameObject go = GameObject.Find("/MenuUI/SpriteManagerMenu");
      if(go != null){
        spriteManager = go.GetComponent<SpriteManager>();
      }
    }
    m_Defocus = false;
  }

  //!< ページ開始: 各行のボタンと表示を作る
  public virtual void PageStart()
  {
    int rowMax = (int)eRow.eMax;
    m_MinusButton = new UIButton[rowMax];
    m_PlusButton  = new UIButton[rowMax];
    m_Label       = new DrawText[rowMax];
    m_Value       = new DrawText[rowMax];

    for(int i = 0; i < rowMax; i++){
      float y = GetRowY((eRow)i);
      m_Label[i] = new DrawText(new Vector3(LABEL_X, y, 0), m_RowName[i]);
      m_Label[i].SetAnchor(TextAnchor.MiddleLeft);
      m_Value[i] = new DrawText(new Vector3(VALUE_X, y, 0), string.Empty);
      m_Value[i].SetAnchor(TextAnchor.MiddleCenter);

      m_MinusButton[i] = new UIButton(spriteManager, gameObject, 40, 28, 128, 336);
      m_MinusButton[i].position = new Vector3(MINUS_X, y, 0);
      m_PlusButton[i] = new UIButton(spriteManager, gameObject, 40, 28, 168, 336);
      m_PlusButton[i].position = new Vector3(PLUS_X, y, 0);
    }
    m_IsPage  = true;
    m_Defocus = false;
    UpdateValue();
  }

  //!< 行の Y 座標（UI座標）
  public static float GetRowY(eRow row)
  {
    // Rows go down from ROW_TOP: eSound is at 60 and eAutoSave (index 5) at 60 - 5 * 30 = -90.
    return ROW_TOP - (int)row * ROW_HEIGHT;
  }

  //!< 制御
  public virtual void Controller()
  {
    if(!m_IsPage){
      return;
    }
    for(int i = 0; i < (int)eRow.eMax; i++){
      // Buttons are recolored every frame, so a change of m_Defocus shows at once.
      Color color = m_Defocus ? Color.gray : Color.white;
      m_MinusButton[i].SetColor(color);
      m_PlusButton[i].SetColor(color);
    }
    if(m_Defocus == true){
      return;
    }

    for(int i = 0; i < (int)eRow.eMax; i++){
      m_MinusButton[i].Update();
      if(m_MinusButton[i].IsPush()){
        Change((eRow)i, -1);
      }
      m_PlusButton[i].Update();
      if(m_PlusButton[i].IsPush()){
        Change((eRow)i, 1);
      }
    }
  }

  //!< 設定を変える（dir: -1 = 下げる/OFF, 1 = 上げる/ON）
  public void Change(eRow row, int dir)
  {
    SystemData systemData = UserData.Instance.GetSystemData();
    switch(row){
    case eRow.eSound:
      // On/off rows are set, not toggled: minus always means OFF and plus always ON.
      systemData.EnableSound(dir > 0);
      break;
    case eRow.eBGM:
      systemData.SetVolume_BGM(StepVolume(systemData.GetVolume_BGM(), dir));
      break;
    case eRow.eSE:
      systemData.SetVolume_SE(StepVolume(systemData.GetVolume_SE(), dir));
      break;
    case eRow.eCamera:
      systemData.m_CameraH = (dir > 0);
      break;
    case eRow.eMessSpeed:
      // Message speed moves by one within 0 to 4.
      systemData.m_MessSpeed = Mathf.Clamp(systemData.m_MessSpeed + dir, 0, MESS_SPEED_MAX);
      break;
    case eRow.eAutoSave:
      systemData.m_AutoSave = (dir > 0);
      break;
    }
    GameSound gameSound = GameSound.Instance;
    if(gameSound != null){
      // The decide sound plays on every press, even when a limit leaves the value unchanged.
      gameSound.NoteOnDecide();
    }
    UpdateValue();
  }

  private static float StepVolume(float volume, int dir)
  {
    // Snaps to the nearest tenth before stepping, then clamps: 0.73 stepped up gives round(7.3) +
    // 1 = 8, so 0.8; 1.0 stepped up gives 1.1, clamped to 1.0.
    float step = Mathf.Round(volume / VOLUME_STEP) + dir;
    return Mathf.Clamp01(step * VOLUME_STEP);
  }

  //!< 表示を SystemData に合わせる
  private void UpdateValue()
  {
    // Change can run before PageStart, when the value texts do not exist yet.
    if(m_Value == null){
      return;
    }
    SystemData systemData = UserData.Instance.GetSystemData();
    m_Value[(int)eRow.eSound].SetString(systemData.IsEnableSound() ? "ON" : "OFF");
    // Volumes show as whole steps from 0 to 10.
    m_Value[(int)eRow.eBGM].SetString(Mathf.RoundToInt(systemData.GetVolume_BGM() / VOLUME_STEP).ToString());
    m_Value[(int)eRow.eSE].SetString(Mathf.RoundToInt(systemData.GetVolume_SE() / VOLUME_STEP).ToString());
    m_Value[(int)eRow.eCamera].SetString(systemData.m_CameraH ? "ON" : "OFF");
    m_Value[(int)eRow.eMessSpeed].SetString(systemData.m_MessSpeed.ToString());
    m_Value[(int)eRow.eAutoSave].SetString(systemData.m_AutoSave ? "ON" : "OFF");
  }

  //!< ページ終了: 設定を保存して表示を消す
  public virtual void PageClear()
  {
    if(!m_IsPage){
      return;
    }
    for(int i = 0; i < (int)eRow.eMax; i++){
      m_MinusButton[i].Remove();
      m_PlusButton[i].Remove();
      m_Label[i].Remove();
      m_Value[i].Remove();
    }
    m_IsPage = false;
    // The only save in this class, so values set by Change stay in memory until the page is
    // cleared.
    UserData.Instance.SystemDataSave();
  }
}
