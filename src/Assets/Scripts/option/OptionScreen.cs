/*
 * Option page built on OptionSetting that adds a back button. PageStart creates the button and
 * marks the page open; Controller runs the base controls while the page is open, then handles the
 * button. Releasing the button closes the page through PageClear.
 */
using UnityEngine;

//!< オプション画面
public class OptionScreen : OptionSetting
{
  private	enum	ePhase
  {
    eMain,
    eEnd,
  };

  private	UIButton		  m_BackButton;
  private	ePhase			  m_Phase;
  private	bool            m_IsOpen;
  

  void Start()
  {
    Init();    
  }

  public	override	void	Init()
  {
    base.Init();
  }

  //!< 開始
  public override void PageStart()
  {
    m_BackButton            = new UIButton(spriteManager, gameObject, 64, 28, 0, 336);
    // Places the button 32 (half its 64 width) plus 10 in from the screen's horizontal edge, and
    // offsets it vertically by half its 28 height, the header and a further 16.
    m_BackButton.position   = new Vector3(GameScreen.Width/2-(32+10), GameScreen.Height/2-(14+GameScreen.Header)-16);
    m_BackButton.ActiveUV(64, 336);
    
    m_Phase = ePhase.eMain;
    m_IsOpen = true;
    
    base.PageStart();
  }

  //!< 制御
  public	override	void	Controller()
  {
    switch(m_Phase){
    case ePhase.eMain:
      if(m_IsOpen == true){
        base.Controller();
      }
      OptionController(); //!< オプション画面専用
      break;
    case ePhase.eEnd:
      break;
    }
  }

  //!< オプション画面
  public	void	OptionController()
  {
    // While the page is defocused, the button is greyed out and ignores touches.
    if(m_Defocus == true){
      m_BackButton.SetColor(Color.gray);
      return ;
    }

    m_BackButton.SetColor(Color.white);

    GameSound    gameSound = GameSound.Instance;
    UITouch.Status touchStatus = UITouch.Check(m_BackButton.rect);
    if(touchStatus == UITouch.Status.eDown){
      m_BackButton.Down();
    } else if((m_BackButton.push == true) && (touchStatus == UITouch.Status.eUp)){
      m_BackButton.Up();
      // 閉じるボタンが押された
      PageClear();
      gameSound.NoteOnCancel();
    } else if((m_BackButton.push == true) && (touchStatus == UITouch.Status.eOut)){
      m_BackButton.Up();
    }
  }

  //!< 終了
  public	override	void	PageClear()
  {
    m_BackButton.Remove();
    m_Phase	            = ePhase.eEnd;
    m_IsOpen            = false;

    base.PageClear();
  }

  //!< 開いてるか？
  public bool IsOpen()
  {
    return m_IsOpen;
  }
}
