/*
 * Runs the title scene as a per-frame state machine. It plays the publisher and BB logo fades,
 * then the desk, book and sword intro, then the title menu. From the menu it handles option,
 * continue and visit-web touches, login waiting, checking returned items, and new-game gender
 * choice and opening caption before leaving for the village or the load screen. Start builds every
 * sprite invisible and sets m_Mode. Update branches on m_Mode each frame. m_Frame and m_Time are a
 * timer that each timed state reuses, and Skip can jump any intro state straight to the title
 * menu.
 */
using UnityEngine;

public class Title : MonoBehaviour
{
    /// <summary>
    /// Indexes m_SpriteArray and m_UVInfoArray, so the order here must match the row order of
    /// m_UVInfoArray; eSpriteID_Cnt (13) sizes the sprite array and the creation loop.
    /// </summary>
    private enum eSpriteID
    {
        eArk,
        eSword,
        eTitle,
        eTitleWhite,
        eNewGame,
        eNewGameOn,
        eContinue,
        eContinueOn,
        eOption,
        eOptionOn,
        eCopyRightEng,
        eCopyRight,
        eOpeninngTelop,
        eSpriteID_Cnt
    }
    /// <summary>
    /// Indexes m_SpriteArray2F and m_UVInfoArray2F; the two rows of that table follow this order.
    /// </summary>
    private enum eSpriteID2F
    {
        eVisitWeb,
        eVisitWebOn,
        eSpriteID_Cnt
    }

    /// <summary>
    /// One rectangle per eSpriteID, built with the five-argument constructor, so m_DispX stays 0
    /// and every sprite and hit box here is centred horizontally. For example, the eOption row
    /// (320,40,400,72,-102) gives an 80 by 32 box centred at y = -102.
    /// </summary>
    private UVInfo[] m_UVInfoArray = new UVInfo[]{
        new UVInfo(     0,   0,   111,  71,  0),
        new UVInfo(     0,   88,  399,  191, 0),
        new UVInfo(     0,   192, 399,  375, 54),
        new UVInfo(     0,   376, 399,  559, 54),
        new UVInfo(     112, 40,  216,  72, -66),
        new UVInfo(     112, 4,   216,  36, -66),
        new UVInfo(     216, 40,  320,  72, -66),
        new UVInfo(     216, 4,   320,  36, -66),
        new UVInfo(     320, 40,  400,  72, -102),
        new UVInfo(     320, 4,   400,  36, -102),
        new UVInfo(     0,   72,  340,  80, -140),
        new UVInfo(     0,   80,  340,  88, -140),
        new UVInfo(     0,   560, 399,  719, 0),
    };

    private UVInfo[] m_UVInfoArray2 = new UVInfo[]{
        new UVInfo(     0,   0,   85,  25, -35, -60),
        new UVInfo(     0,   50,  128,  25, -35, 40),
    };

    /// <summary>
    /// Built with the six-argument constructor, so these rows carry an x offset; Start places their
    /// sprites at (m_DispX, m_DispY, 1), and the eVisitWeb row also serves as the touch area for
    /// the web button.
    /// </summary>
    private UVInfo[] m_UVInfoArray2F = new UVInfo[]{
        new UVInfo(     134,   0,   243,  23, -102, 160),
        new UVInfo(      24,   0,   133,  23, -102, 160),
    };

    /// <summary>
    /// The two logo sprites are shown and hidden with the hidden flag. The sprites in the arrays
    /// below are left visible and made invisible by zero alpha.
    /// </summary>
    private SpriteManager m_SpriteManagerBB;
    private Sprite m_SpriteBB;
    
    private SpriteManager m_SpriteManagerPub;
    private Sprite m_SpritePub;
    
    /// <summary>
    /// Filled in Start with one sprite per eSpriteID; the states below show or hide each sprite by
    /// changing its colour alpha.
    /// </summary>
    private SpriteManager m_SpriteManager;
    private Sprite[] m_SpriteArray;

    private SpriteManager m_SpriteManager2;
    private Sprite[] m_SpriteArray2;

    private SpriteManager m_SpriteManager2F;
    private Sprite[] m_SpriteArray2F;

    private SpriteManager m_SpriteManagerEng;
    private Sprite[] m_SpriteEngArray;
    private Sprite[] m_SpriteChiArray;
    
    private SndPlayer m_BGM;
    private TitleDesk m_TitleDesk;
    private TitleBook m_TitleBook;
    private OptionScreen m_Option;
    private SndPlayer m_SEgameStart;
    /// <summary>
    /// Shared timer: m_Frame advances (or counts down) by Frame.delta and m_Time holds the target;
    /// each timed state overwrites both on entry.
    /// </summary>
    private float m_Frame = 0.0f;
    private float m_Time = 0.0f;
    
    /// <summary>
    /// Current state; Update runs exactly one case per frame, and several states call Skip, which
    /// can overwrite this value in the same frame.
    /// </summary>
    private eMode m_Mode;
    
    // Genderタイプ
    private PlayerData.eGenderType m_StartGenderType;

    // グリーワールド参照
    private BBGreeObject m_BBGree;

    // ログインの経過
    private bool m_LoginStart;
    /// <summary>
    /// m_LoginCounter drives the animated dots for both "Login" and "Checking data";
    /// m_LoginRetryCnt allows one extra Login call after the first sync.
    /// </summary>
    private uint m_LoginCounter;
    private uint m_LoginRetryCnt;

    public float offsYTitle = 0;

    /// <summary>
    /// Indexes m_SpriteEngArray and m_EngUVInfoArray; eMax sizes both the array and the creation
    /// loop.
    /// </summary>
    private enum eEngSpriteID
    {
        eTelop,
        eMax
    }

    private UVInfo[] m_EngUVInfoArray = new UVInfo[]{
        new UVInfo(0, 0, 480, 320, 0),
    };

    private UVInfo[] m_ChiUVInfoArray = new UVInfo[]{
        new UVInfo(0, 0, 480, 320, 0),
    };

    /// <summary>
    /// Shared by both logo sprites, which each cover the full 480 by 320 area with no vertical
    /// offset.
    /// </summary>
    private UVInfo m_LogoUVInfo = new UVInfo(0, 0, 480, 320, 0);

    /// <summary>
    /// The intro runs in order from eStart to eWhiteTitleOut, and a touch during most of it jumps
    /// to eTitle. After eTitle, the menu branches into option, login and continue, or new-game
    /// chains. eLogin and eSelectViewWebMsg do nothing.
    /// </summary>
    private enum eMode
    {
        eErrGenuine,
        eStart,
        ePubLogoIn,
        ePubLogo,
        ePubLogoOut,
        eBBLogoIn,
        eBBLogo,
        eBBLogoOut,
        eFadeIn,
        eStay,
        eDeskOut,
        eBookStandup,
        eBookDissapear,
        eSpeared,
        eImpact,
        eWhiteTitleOut,
        eTitle,
        eLoginWait,
        eAfterLogin,
        eAfteLoginError,
        eOptionIn,
        eOption,
        eAutoSaveMsg,
        eSelectSexMsg,
        eOpTelopIn,
        eOpTelop,
        eLogin,
        eCheckingData,
        eCheckingDataDone,
        eContinueIn,
        eContinue,
        eBackToTitle,
        eGotoVillage,
        eDoNothing,
        eViewWebMsg,
        eSelectViewWebMsg,
    };
    
    /// <summary>
    /// Opened by the visit-web button in eTitle.
    /// </summary>
    private static string m_ViewWebURL = "http://game-site.example/app/";
    
	// Use this for initialization
	void Start ()
    {
        // The instance may be null; eTitle and the continue path check it before using login
        // features.
        m_BBGree = BBGreeObject.Instance;
        m_LoginStart = false;



        m_TitleBook = GetComponentInChildren<TitleBook>();
        m_TitleDesk = GetComponentInChildren<TitleDesk>();

        // Absolute scene paths are used, so these objects must exist under these exact names when
        // Start runs, or GetComponent is called on a null result.
        m_SpriteManagerBB = GameObject.Find("/SpriteManagerBBLogo").GetComponent<SpriteManager>();
        m_SpriteManagerPub = GameObject.Find("/SpriteManagerPubLogo").GetComponent<SpriteManager>();
        m_SpriteManager = GameObject.Find("/SpriteManagerTitle").GetComponent<SpriteManager>();
        m_SpriteManager2 = GameObject.Find("/SpriteManagerTitle2").GetComponent<SpriteManager>();
        m_SpriteManager2F = GameObject.Find("/GameCommon/FieldUI/SpriteManager2").GetComponent<SpriteManager>();
        m_SpriteArray = new Sprite[(int)eSpriteID.eSpriteID_Cnt];
        m_SpriteArray2F = new Sprite[(int)eSpriteID2F.eSpriteID_Cnt];

        m_SpriteManagerEng = GameObject.Find("/SpriteManagerEnglishTelop").GetComponent<SpriteManager>();
        m_SpriteEngArray = new Sprite[(int)eEngSpriteID.eMax];
        
        m_Option = GameObject.Find("/MenuCtrl").GetComponent<OptionScreen>();
        m_SEgameStart = GetComponentInChildren<SndPlayer>();

        // Both logos start fully transparent and hidden; eStart and ePubLogoOut make them white
        // and visible in turn.
        m_SpritePub = m_SpriteManagerPub.AddSpriteBB(gameObject, m_LogoUVInfo.m_WidthX, m_LogoUVInfo.m_HeightY,
            m_LogoUVInfo.m_LeftU, m_LogoUVInfo.m_BottomV, m_LogoUVInfo.m_WidthU, m_LogoUVInfo.m_HeightV, false);
        m_SpritePub.clientTransform.position = Vector3.up * m_LogoUVInfo.m_DispY;
        m_SpritePub.Transform();
        m_SpritePub.SetColor(Color.clear);
        m_SpritePub.hidden = true;

        m_SpriteBB = m_SpriteManagerBB.AddSpriteBB(gameObject, m_LogoUVInfo.m_WidthX, m_LogoUVInfo.m_HeightY,
            m_LogoUVInfo.m_LeftU, m_LogoUVInfo.m_BottomV, m_LogoUVInfo.m_WidthU, m_LogoUVInfo.m_HeightV, false);
        m_SpriteBB.clientTransform.position = Vector3.up * m_LogoUVInfo.m_DispY;
        m_SpriteBB.Transform();
        m_SpriteBB.SetColor(Color.clear);
        m_SpriteBB.hidden = true;

        // Every title sprite is created at its table offset with alpha 0, so nothing shows until a
        // state sets its colour.
        for (int i = 0; i < (int)eSpriteID.eSpriteID_Cnt; ++i)
        {
            m_SpriteArray[i] = m_SpriteManager.AddSpriteBB(gameObject, m_UVInfoArray[i].m_WidthX, m_UVInfoArray[i].m_HeightY,
                m_UVInfoArray[i].m_LeftU, m_UVInfoArray[i].m_BottomV, m_UVInfoArray[i].m_WidthU, m_UVInfoArray[i].m_HeightV, false);
            m_SpriteArray[i].clientTransform.position = Vector3.up * m_UVInfoArray[i].m_DispY;
            m_SpriteArray[i].Transform();
            m_SpriteArray[i].SetColor(new Color(0, 0, 0, 0));
        }

        // These sprites use z = 1 and both x and y offsets from their rows, unlike the centred
        // title sprites.
        for (int i = 0; i < (int)eSpriteID2F.eSpriteID_Cnt; ++i)
        {
            m_SpriteArray2F[i] = m_SpriteManager2F.AddSpriteBB(gameObject, m_UVInfoArray2F[i].m_WidthX, m_UVInfoArray2F[i].m_HeightY,
                m_UVInfoArray2F[i].m_LeftU, m_UVInfoArray2F[i].m_BottomV, m_UVInfoArray2F[i].m_WidthU, m_UVInfoArray2F[i].m_HeightV, false);
            m_SpriteArray2F[i].clientTransform.position = new Vector3(m_UVInfoArray2F[i].m_DispX, m_UVInfoArray2F[i].m_DispY, 1);
            m_SpriteArray2F[i].Transform();
            m_SpriteArray2F[i].SetColor(new Color(0, 0, 0, 0));
        }

        // The caption sprite is both transparent and hidden; eOpTelopIn unhides it and eOpTelop
        // fades its alpha in.
        for (int i = 0; i < (int)eEngSpriteID.eMax; ++i)
        {
            m_SpriteEngArray[i] = m_SpriteManagerEng.AddSpriteBB(gameObject, m_EngUVInfoArray[i].m_WidthX, m_EngUVInfoArray[i].m_HeightY,
                m_EngUVInfoArray[i].m_LeftU, m_EngUVInfoArray[i].m_BottomV, m_EngUVInfoArray[i].m_WidthU, m_EngUVInfoArray[i].m_HeightV, false);
            m_SpriteEngArray[i].clientTransform.position = Vector3.up * m_EngUVInfoArray[i].m_DispY;
            m_SpriteEngArray[i].Transform();
            m_SpriteEngArray[i].SetColor(Color.clear);
            m_SpriteEngArray[i].hidden = true;
        }

        // Keeps the desk hidden during the logo sequence; eBBLogoOut makes it appear.
        m_TitleDesk.Appear(false);

        // m_BGM stays null if no object is tagged BGM.
        GameObject goBGM = GameObject.FindGameObjectWithTag("BGM");
        if( goBGM )
        {
            m_BGM = goBGM.GetComponent<SndPlayer>();
        }

        // 正規バージョンじゃない場合は警告表示して強制終了
        if (GameSystem.GENUINE_APPLY == 0)
        {
            // With GENUINE_APPLY at 0, a close-button warning is shown and the normal intro is
            // never entered; eErrGenuine quits once the window is closed.
            GameSystem game = GameSystem.Instance;
            
            string message = "This application is not a valid version.\n";
            message += "Please uninstall this version and install a\n";
            message += "valid product. We will not be responsible\n";
            message += "for lost data in any case.";
            game.GetMessageWindow().Open(message, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, false);

            game.GetFader().Clear();

            m_Mode = eMode.eErrGenuine;

            return;
        }

        // Only reached when the check passes; the first Update then begins the logo sequence.
        m_Mode = eMode.eStart;
	}


    // Update is called once per frame
    void Update()
    {
        GameSystem game = GameSystem.Instance;
        GameSound sound = GameSound.Instance;

        // Each case checks a condition and moves m_Mode forward, so a transition takes effect on
        // the next frame.
        switch (m_Mode)
        {
            case eMode.eErrGenuine:
                {
                    // Polls every frame until the warning window is dismissed, then quits the
                    // application.
                    if (!game.GetMessageWindow().IsOpen)
                    {
                        Application.Quit();
                        return;
                    }
                }
                break;
            case eMode.eStart:
                {
                    // スタート
                    game.StartTitle();

                    // Clearing first makes FadeIn start from a known state; the publisher logo is
                    // revealed as the fade-in runs.
                    game.GetFader().Clear();
                    game.GetFader().FadeIn(30);

                    m_SpritePub.SetColor(Color.white);
                    m_SpritePub.hidden = false;

                    m_Mode = eMode.ePubLogoIn;
                }
                break;
            case eMode.ePubLogoIn:
                {
                    // 画面暗転中
                    if (game.GetFader().IsComplete)
                    {
                        // Holds the logo for 90 units of Frame.delta, counted down in ePubLogo.
                        m_Frame = 90; // 90frame

                        m_Mode = eMode.ePubLogo;
                    }
                }
                break;
            case eMode.ePubLogo:
                {
                    // 表示時間待機
                    if (m_Frame > 0)
                    {
                        // The counter stops once it is at or below zero, and FadeOut is then
                        // started once, since the mode changes right away.
                        m_Frame -= Frame.delta;
                    }

                    if (m_Frame <= 0)
                    {
                        game.GetFader().FadeOut(30);
                        m_Mode = eMode.ePubLogoOut;
                    }
                }
                break;
            case eMode.ePubLogoOut:
                {
                    // When the screen is fully faded out, the publisher logo is hidden and the BB
                    // logo is shown behind a new fade-in, so the swap is never seen.
                    if (game.GetFader().IsComplete)
                    {
                        game.GetFader().FadeIn(30);

                        m_SpritePub.hidden = true;

                        m_SpriteBB.SetColor(Color.white);
                        m_SpriteBB.hidden = false;

                        m_Mode = eMode.eBBLogoIn;
                    }
                }
                break;
            case eMode.eBBLogoIn:
                {
                    // 画面暗転中
                    if (game.GetFader().IsComplete)
                    {
                        // Same 90-unit hold as the publisher logo.
                        m_Frame = 90; // 90frame

                        m_Mode = eMode.eBBLogo;
                    }
                }
                break;
            case eMode.eBBLogo:
                {
                    // 表示時間待機
                    if (m_Frame > 0)
                    {
                        m_Frame -= Frame.delta;
                    }

                    if (m_Frame <= 0)
                    {
                        game.GetFader().FadeOut(30);
                        m_Mode = eMode.eBBLogoOut;
                    }
                }
                break;
            case eMode.eBBLogoOut:
                {
                    if (game.GetFader().IsComplete)
                    {
                        // The desk appears while the screen is dark, so the next fade-in reveals
                        // it.
                        game.GetFader().FadeIn(30);
                        m_SpriteBB.hidden = true;
                        m_TitleDesk.Appear(true);

                        m_Mode = eMode.eFadeIn;
                    }
                }
                break;
            case eMode.eFadeIn:
                {
                    // 画面暗転中
                    if( game.GetFader().IsComplete )
                    {
                        // Music starts only after the fade-in finishes; m_Time is set to the
                        // 1.5-second span from Frame.SecondToFrame, counted up in eStay.
                        m_BGM.ReqPlay(0);
                        m_Frame = 0;
                        m_Time = Frame.SecondToFrame(1.5f);

                        m_Mode = eMode.eStay;
                    }
                }
                break;
            case eMode.eStay:
                {
                    // Counts up, unlike the logo holds that count down; once past m_Time the desk
                    // is told to leave over 1.3 seconds.
                    m_Frame += Frame.delta;
                    if (m_Frame > m_Time)
                    {
                        m_TitleDesk.Deactivate(Frame.SecondToFrame(1.3f));
                        m_Mode = eMode.eDeskOut;
                    }

                    // スキップチェック
                    Skip(false);
                }
                break;
            
            // The book stands up over 2 seconds only after the desk reports it has gone.
            case eMode.eDeskOut:
                {
                    // 机退場待機
                    if (m_TitleDesk.IsDissapeared())
                    {
                        m_TitleBook.StandUp(Frame.SecondToFrame(2.0f));
                        m_Mode = eMode.eBookStandup;
                    }

                    // スキップチェック
                    Skip(false);
                }
                break;
            case eMode.eBookStandup:
                {
                    // 起き上がり待機
                    if (m_TitleBook.IsCompletedToStandUp())
                    {
                        // Starts a 1.5-second span that both drives the book exit and the ark
                        // fade-in in eBookDissapear.
                        m_Frame = 0;
                        m_Time = Frame.SecondToFrame(1.5f);

                        m_TitleBook.Dissapear(m_Time);

                        m_Mode = eMode.eBookDissapear;
                    }
                    
                    // スキップチェック
                    Skip(false);
                }
                break;
            case eMode.eBookDissapear:
                {
                    // The ark alpha is frame/time clamped to 1. Halfway through the span, alpha is
                    // 0.5. Width is scaled by 1.12 and the height is passed negated to SetSizeXY.
                    m_Frame += Frame.delta;
                    if (m_Frame >= m_Time)
                    {
                        m_Frame = m_Time;
                        m_Mode = eMode.eSpeared;
                    }

                    Color color = Color.white;
                    color.a = Mathf.Lerp(0.0f, 1.0f, m_Frame / m_Time);
                    m_SpriteArray[(int)eSpriteID.eArk].SetColor(color);
                    m_SpriteArray[(int)eSpriteID.eArk].SetSizeXY(m_UVInfoArray[(int)eSpriteID.eArk].m_WidthX * 1.12f,
                        -m_UVInfoArray[(int)eSpriteID.eArk].m_HeightY);

                    // 本退場待機
                    if (m_TitleBook.IsCompletedToDissapear())
                    {
                        // Once the book reports its exit finished, the timer is reset to a
                        // 0.1-second span, which eSpeared then reuses for the sword slide.
                        m_Frame = 0;
                        m_Time = Frame.SecondToFrame(0.1f);                        
                    }

                    // スキップチェック
                    Skip(false);
                }
                break;
            case eMode.eSpeared:
                {
                    m_Frame += Frame.delta;
                    if (m_Frame > m_Time)
                    {
                        m_Frame = m_Time;
                        m_Mode = eMode.eImpact;
                    }

                    // The sword's x goes from (GameScreen.Width + 399) / 2 to 0 as frame/time goes
                    // from 0 to 1, since the eSword row is 399 wide, so it slides in from fully
                    // off the right edge to the centre.
                    m_SpriteArray[(int)eSpriteID.eSword].clientTransform.position
                        = Vector3.right * (GameScreen.Width + m_UVInfoArray[(int)eSpriteID.eSword].m_WidthX) / 2
                        * Mathf.Lerp(1.0f, 0.0f, m_Frame / m_Time);
                    m_SpriteArray[(int)eSpriteID.eSword].Transform();
                    m_SpriteArray[(int)eSpriteID.eSword].SetColor(Color.white);

                    // Starts the 60-unit white fade-in on the last step of the slide, so eImpact
                    // can wait for it to complete.
                    if (m_Frame + Frame.delta > m_Time)
                    {
                        game.GetFader().FadeIn(60, Color.white);
                    }

                    m_SpriteArray[(int)eSpriteID.eArk].SetColor(Color.white);

                    // スキップチェック
                    Skip(false);
                }
                break;
            case eMode.eImpact:
                {
                    // Swaps the ark and sword for the title and its white overlay under the white
                    // flash; the state stays here until the fader completes.
                    m_SpriteArray[(int)eSpriteID.eArk].SetColor(Color.white * 0);
                    m_SpriteArray[(int)eSpriteID.eSword].SetColor(Color.white * 0);
                    m_SpriteArray[(int)eSpriteID.eTitle].SetColor(Color.white);
                    m_SpriteArray[(int)eSpriteID.eTitleWhite].SetColor(Color.white);

                    if (game.GetFader().IsComplete)
                    {
                        m_Frame = 0;
                        // The 15 here is used as a raw frame count, not converted by
                        // Frame.SecondToFrame.
                        m_Time = 15.0f;
                        m_Mode = eMode.eWhiteTitleOut;
                    }

                    // スキップチェック
                    Skip(false);
                }
                break;
            case eMode.eWhiteTitleOut:
                {
                    // The white overlay fades from 1 to 0 across 15 units; at the end Skip(true)
                    // sets the final menu sprites and enters eTitle.
                    m_Frame += Frame.delta;
                    if (m_Frame > m_Time)
                    {
                        m_Frame = m_Time;
                        Skip(true);
                    }
                    else
                    {
                        Color color = Color.white;
                        color.a = Mathf.Lerp(1.0f, 0.0f, m_Frame / m_Time);
                        m_SpriteArray[(int)eSpriteID.eTitleWhite].SetColor(color);
                        // スキップチェック
                        Skip(false);
                    }
                }
                break;
            case eMode.eTitle:
                {
                    // ログイン処理中
                    if ( m_BBGree != null && !m_BBGree.IsSync() )
                    {
                        // While m_BBGree exists but is not synced, touches are ignored for the
                        // whole frame.
                        break;
                    }

                    bool bOption = false;
                    bool bContinue = false;
                    bool bVisitWeb = false;
                    // A button counts only on TouchPhase.Ended, and only when both the start and
                    // current positions lie inside its rectangle. Dragging from outside onto a
                    // button does not press it. Option is tested first, then Continue, then
                    // visit-web.
                    InputTouch.TOUCH_INFO touch = InputTouch.Instance.GetInfo(0);
                    if (touch.m_bAvailable)
                    {
                        if(touch.m_TouchPhase == TouchPhase.Ended)
                        {
                            // The eOption box spans x -40 to 40 and y -118 to -86 in UI units. The
                            // eContinue box spans x -52 to 52 and y -82 to -50. Both the NewGame
                            // and Continue labels share the eContinue box.
                            if( m_UVInfoArray[(int)eSpriteID.eOption].IsInPoint(touch.m_StartPos, touch.m_CurrentPos) )
                            {
                                bOption = true;
                            }
                            else if( m_UVInfoArray[(int)eSpriteID.eContinue].IsInPoint(touch.m_StartPos, touch.m_CurrentPos) )
                            {
                                bContinue = true;
                            }
                            else if( m_UVInfoArray2F[(int)eSpriteID2F.eVisitWeb].IsInPoint(touch.m_StartPos, touch.m_CurrentPos) )
                            {
                                bVisitWeb = true;
                            }
                        }
                    }

                    if (bOption)
                    {
                        sound.NoteOnDecide();

                        // Darkens the background to 80% black over 15 units; eOptionIn opens the
                        // options only when that fade completes.
                        game.GetFaderBG().FadeOut(15, new Color(0, 0, 0, 0.8f));

                        m_Mode = eMode.eOptionIn;
                    }
                    else if (bContinue)
                    {
                        // The start sound plays on every continue press, whether or not login is
                        // needed.
                        m_SEgameStart.ReqPlayFromScratch();

                        // ログインが出来ていない場合
                        if ( m_BBGree == null )
                        {
                            // With no m_BBGree the game starts at once; with one, a logged-in user
                            // gets the toolbar first, and anyone else is sent to login.
                            GameStartSelect();
                        }
                        else if (m_BBGree.IsLogin())
                        {
                            // グリーツールバー表示
                            m_BBGree.ShowToolBar();
                            GameStartSelect();
                        }
                        else
                        {
                            // ログインしていない場合ログインを要求する
                            m_BBGree.Login();
                            m_LoginStart = true;
                            
                            // Login
                            game.GetMessageWindow().Open("Login      ", TextAnchor.UpperLeft, MessageWindow.eButton.eNone, false);

                            // Resets the dot animation and the single retry allowance before
                            // polling in eLoginWait.
                            m_LoginCounter = 0;
                            m_LoginRetryCnt = 0;
                            m_Mode = eMode.eLoginWait;
                        }
                    }
                    else if (bVisitWeb)
                    {
                        // The mode is set before OpenURL, and eViewWebMsg returns to eTitle on the
                        // next frame.
                        m_Mode = eMode.eViewWebMsg;
                        Application.OpenURL(m_ViewWebURL);
                    }
                }
                break;

            case eMode.eLoginWait:
                {
                    // Loginチェック
                    m_LoginCounter++;
                    // After the first sync, a user who is still not logged in gets one more Login
                    // call (m_LoginRetryCnt goes 0 to 1). The next sync, logged in or not, closes
                    // the window and moves to eAfterLogin.
                    if (m_LoginStart && m_BBGree.IsSync() ) 
                    {
                        // ログインしていない場合ログインを要求する
                        if( !m_BBGree.IsLogin() && m_LoginRetryCnt == 0 )
                        {
                            m_BBGree.Login();
                            m_LoginRetryCnt++;
                        }
                        else
                        {
                            game.GetMessageWindow().Close();
                            m_Mode = eMode.eAfterLogin;
                        }
                    }
                    else
                    {
                        // The dot count is (counter % 30) / 5, cycling 0 to 5. A counter of 17
                        // gives 17 / 5 = 3 dots, "Login...".
                        string message = "Login";
                        for (uint i = ((m_LoginCounter % 30) / 5), j = 0; j < i; j++)
                        {
                            message += ".";
                        }

                        game.GetMessageWindow().ChangeMessage(message);
                    }
                }
                break;

            case eMode.eAfterLogin:
                {
                    if( !game.GetMessageWindow().IsOpen )
                    {
                        // Decides on login only after the waiting window has closed; a failed
                        // login shows a closable error and clears m_LoginStart.
                        if (m_BBGree.IsLogin())
                        {
                            m_BBGree.ShowToolBar();
                            GameStartSelect();
                        }
                        else
                        {
                            game.GetMessageWindow().Open("Login Error", TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
                            m_Mode = eMode.eAfteLoginError;
                            m_LoginStart = false;
                        }
                    }
                }
                break;

            // Returns to the menu when the error window is dismissed, so another continue press
            // starts a fresh login.
            case eMode.eAfteLoginError:
                {
                    if (!game.GetMessageWindow().IsOpen)
                    {
                        m_Mode = eMode.eTitle;
                    }
                }
                break;

            // Waits for the 80% black background fade started in eTitle before opening the option
            // page.
            case eMode.eOptionIn:
                {
                    // 暗幕が完全に切り替わっているなら
                    if (game.GetFaderBG().IsComplete)
                    {
                        m_Option.PageStart(); // オプションを開き
                        m_Mode = eMode.eOption; // 待受へ
                    }
                }
                break;

            // The option screen is driven from here each frame until it reports closed; then the
            // background fade reverses and eBackToTitle waits for it.
            case eMode.eOption:
                {
                    m_Option.Controller(); // オプションを管理し

                    // オプション終了ならば。
                    if( m_Option.IsOpen() == false )
                    {
                        game.GetFaderBG().FadeIn(15, new Color(0, 0, 0, 0.8f)); // 暗幕を閉じなおす
                        m_Mode = eMode.eBackToTitle; // もとのサブウィンドウにもどる
                    }
                }
                break;

            case eMode.eLogin:
                {
                }
                break;

            // Reached from GameStartSelect when there is no save: after the auto-save note closes,
            // the gender question opens.
            case eMode.eAutoSaveMsg:
                {
                    if (!game.GetMessageWindow().IsOpen)
                    {
                        // 性別選択
                        game.GetMessageWindow().Open(GameMessage.Get(GameMessage.eID.eQuestionAboutYourGender), TextAnchor.MiddleCenter, MessageWindow.eButton.eSelectSex, true);
                        m_Mode = eMode.eSelectSexMsg;
                    }
                }
                break;

            case eMode.eSelectSexMsg:
                {
                    if (!game.GetMessageWindow().IsOpen)
                    {
                        // Only a result equal to eMale picks male; any other result, including a
                        // cancel value if the window returns one, picks female.
                        if (game.GetMessageWindow().Result == (int)PlayerData.eGenderType.eMale)
                        {
                            // 男性を選択
                            m_StartGenderType = PlayerData.eGenderType.eMale;
                        }
                        else
                        {
                            // 女性を選択
                            m_StartGenderType = PlayerData.eGenderType.eFemale;
                        }

                        // Sets a 30-unit span for the caption fade and fades the screen out over
                        // the same 30 units.
                        m_Frame = 0;
                        m_Time = 30; // 30frame
                        game.GetFader().FadeOut(30);

                        m_Mode = eMode.eOpTelopIn;
                    }
                }
                break;            

            case eMode.eOpTelopIn:
                {
                    // 画面暗転中
                    if (game.GetFader().IsComplete )
                    {
                        m_SpriteArray[(int)eSpriteID.eContinueOn].SetColor(Color.white * 0);
                        m_SpriteArray[(int)eSpriteID.eNewGameOn].SetColor(Color.white * 0);
                        m_SpriteArray[(int)eSpriteID.eTitle].SetColor(Color.white * 0);
                        m_SpriteArray[(int)eSpriteID.eOptionOn].SetColor(Color.white * 0);
                        m_SpriteArray[(int)eSpriteID.eCopyRightEng].SetColor(Color.white * 0);
                        m_SpriteArray[(int)eSpriteID.eCopyRight].SetColor(Color.white * 0);
                        m_SpriteArray2F[(int)eSpriteID2F.eVisitWebOn].SetColor(Color.white * 0);

                        m_Frame = 0;
                        game.GetFader().Clear();

                        // 言語に合わせてテロップ変更
                        if (GameMessage.GetLanguage() == GameMessage.eLanguage.eEnglish)
                        {
                            // English unhides the English caption sprite; Chinese unhides its
                            // sprite only if that array exists. Other languages use the
                            // eOpeninngTelop sprite, which was never hidden.
                            m_SpriteEngArray[(int)eEngSpriteID.eTelop].hidden = false;
                        }
                        else if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese && m_SpriteChiArray != null)
                        {
                            m_SpriteChiArray[(int)eEngSpriteID.eTelop].hidden = false;
                        }

                        m_Mode = eMode.eOpTelop;
                    }
                }
                break;

            case eMode.eOpTelop:
                {
                    bool bSkip = false;
                    
                    // Any touch, at any point in the caption fade, starts the new game.
                    if (InputTouch.Instance.IsAvailable(0))
                    {
                        bSkip = true;
                    }

                    if (bSkip)
                    {
                        // 初めからプレイ
                        UserData.Instance.NewGame();

                        // NewGame runs before the gender is written, so the chosen gender goes
                        // into the fresh player data.
                        PlayerData playerData = UserData.Instance.GetPlayerData();
                        playerData.SetGender(m_StartGenderType);

                        // Fades the screen and stops the music together over 30 units;
                        // eGotoVillage waits for both.
                        game.GetFader().FadeOut(30);
                        m_BGM.ReqStop(30);

                        m_Mode = eMode.eGotoVillage; 
                        // 待受
                    }

                    else
                    {
                        // Alpha is frame/time clamped at 1, so with m_Time 30 the caption is fully
                        // opaque after 30 units and then holds.
                        m_Frame += Frame.delta;
                        if (m_Frame >= m_Time)
                        {
                            m_Frame = m_Time;
                        }


                        Color color = Color.white;
                        color.a = m_Frame / m_Time;
                        
                        // Only English fades its own caption sprite; every other language fades
                        // the eOpeninngTelop sprite.
                        switch (GameMessage.GetLanguage())
                        {
                            case GameMessage.eLanguage.eEnglish:
                                {
                                    m_SpriteEngArray[(int)eEngSpriteID.eTelop].SetColor(color);
                                }
                                break;
                            default:
                                {
                                    m_SpriteArray[(int)eSpriteID.eOpeninngTelop].SetColor(color);
                                }
                                break;
                        }
                    }
                }
                break;

            case eMode.eCheckingData:
                {
                    string strMessage = "Checking data";

                    // Same 0 to 5 dot cycle as the login message, driven by m_LoginCounter, which
                    // GameStartSelect resets to 0.
                    for (uint nCounter = ((m_LoginCounter % 30) / 5), j = 0; j < nCounter; j++)
                    {
                        strMessage += ".";
                    }

                    game.GetMessageWindow().ChangeMessage(strMessage);

                    m_LoginCounter++;
                }

                // Polled every frame after the dots update. When the request finishes, the
                // returned items are stored, or null if there are none, and the window is closed.
                ArkRDH_CheckReturnItem arrCheckReturnItem;
                if ( true == Arkwww.WaitFor_CheckReturnItem( out arrCheckReturnItem ) )
                {
                    if( 0 < arrCheckReturnItem.GetReturnItemNum() )
                    {
                        GameSystem.Instance.SetReturnItem( arrCheckReturnItem.GetDataArray() );
                    }
                    else
                    {
                        // 戻り値が一件もなかった
                        GameSystem.Instance.SetReturnItem( null );
                    }

                    game.GetMessageWindow().Close();
                    m_Mode = eMode.eCheckingDataDone;
                }
                break;

            // After the checking window closes, the auto-save note opens and eContinueIn waits for
            // it.
            case eMode.eCheckingDataDone:
                if (!game.GetMessageWindow().IsOpen)
                {
                    // 自動セーブ説明
                    game.GetMessageWindow().Open(GameMessage.Get(GameMessage.eID.eExpAutoSave_Event), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
                    m_Mode = eMode.eContinueIn;
                }
                break;

            case eMode.eContinueIn:
                {
                    if (!game.GetMessageWindow().IsOpen)
                    {
                        // The music stops over 30 units and the background darkens; eContinue
                        // waits for the fader to complete and the music to stop before loading.
                        m_BGM.ReqStop(30);
                        game.GetFaderBG().FadeOut(30, new Color(0, 0, 0, 0.8f));
                        m_Mode = eMode.eContinue;
                    }
                }
                break;

            case eMode.eContinue:
                {
                    // Loading begins only when both conditions hold, and eDoNothing stops any
                    // further transitions.
                    if(game.GetFader().IsComplete && m_BGM.IsPlaying() == false)
                    {
                        // 村へ
                        game.FadeOutToLoad();
                        m_Mode = eMode.eDoNothing;
                    }
                }
                break;

            // Returns to menu input once the background fade started on closing options has
            // completed.
            case eMode.eBackToTitle:
                {
                    if( game.GetFaderBG().IsComplete )
                    {
                        m_Mode = eMode.eTitle;
                    }
                }
                break;

            // The village starts only after both the screen fade and the music stop from eOpTelop
            // have finished.
            case eMode.eGotoVillage:
                {
                    // BGM停止&画面フェードアウト
                    if ( game.GetFader().IsComplete && m_BGM.IsPlaying() == false)
                    {
                        // 村へ
                        GameSystem.Instance.StartVillage();
                        m_Mode = eMode.eDoNothing;
                    }
                }
                break;
            
            // Returns to the menu one frame after the web page was requested.
            case eMode.eViewWebMsg:
                {
                    m_Mode = eMode.eTitle;                    
                }
                break;
            
            case eMode.eSelectViewWebMsg:
                {                    
                }
                break;

            default:
                break;
        }
	}


    /// <summary>
    /// Chooses the path after a continue press. With a save and m_BBGree, returned items are
    /// requested and checked in eCheckingData. With a save but no m_BBGree, the auto-save note
    /// opens and play continues. With no save, the auto-save note is followed by gender choice and
    /// a new game.
    /// </summary>
    private void GameStartSelect()
    {
        GameSystem game = GameSystem.Instance;
        UserData userdata = UserData.Instance;
        if( userdata.IsContinue() )
        {
            game.GetMessageWindow().Open("Checking data     ", TextAnchor.UpperLeft, MessageWindow.eButton.eNone, false);

            // The user ID from BBGreeObject goes with the return-item request, so that request is
            // only made when the instance exists.
            if (BBGreeObject.Instance != null)
            {
                Arkwww.CheckReturnItem(BBGreeObject.Instance.GetUserID());
                m_LoginCounter = 0;
                m_Mode = eMode.eCheckingData;
            }
            else
            {
                // 自動セーブ説明
                game.GetMessageWindow().Open(GameMessage.Get(GameMessage.eID.eExpAutoSave_Event), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
                m_Mode = eMode.eContinueIn;
            }
        }
        else
        {
            // 自動セーブ説明
            game.GetMessageWindow().Open(GameMessage.Get(GameMessage.eID.eExpAutoSave_Event), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
            // No save data: the note leads to eAutoSaveMsg and the gender question instead of
            // continuing.
            m_Mode = eMode.eAutoSaveMsg;
        }
    }

    // スキップ
    private void Skip(bool bForce)
    {
        // Moves to the finished title menu. bForce true does it at once; otherwise a touch on
        // finger 0 triggers it with the decide sound. Intro states call it with false every frame,
        // so a touch skips the rest of the intro.
        GameSystem game = GameSystem.Instance;
        GameSound sound = GameSound.Instance;

        if (InputTouch.Instance.IsAvailable(0) )
        {
            bForce = true;

            sound.NoteOnDecide();
        }

        if (bForce)
        {
            // Clearing the fader removes any logo or white-flash fade still running, and the intro
            // sprites go to zero alpha.
            game.GetFader().Clear();
            m_SpriteArray[(int)eSpriteID.eArk].SetColor(Color.white * 0);
            m_SpriteArray[(int)eSpriteID.eSword].SetColor(Color.white * 0);
            m_SpriteArray[(int)eSpriteID.eTitleWhite].SetColor(Color.white * 0);


            UserData userdata = UserData.Instance;
            // The highlighted start label depends on save data: Continue when a save exists,
            // otherwise NewGame.
            if (userdata.IsContinue())
            {
                m_SpriteArray[(int)eSpriteID.eContinueOn].SetColor(Color.white);
            }
            else
            {
                m_SpriteArray[(int)eSpriteID.eNewGameOn].SetColor(Color.white);
            }

            m_SpriteArray[(int)eSpriteID.eTitle].SetColor(Color.white);
            m_SpriteArray[(int)eSpriteID.eOptionOn].SetColor(Color.white);
            m_SpriteArray2F[(int)eSpriteID2F.eVisitWebOn].SetColor(Color.white);

            // 言語に合わせてコピーライト表示
            if (GameMessage.GetLanguage() == GameMessage.eLanguage.eEnglish)
            {
                m_SpriteArray[(int)eSpriteID.eCopyRightEng].SetColor(Color.white);
                m_SpriteArray[(int)eSpriteID.eCopyRight].SetColor(Color.clear);
            }
            else
            {
                m_SpriteArray[(int)eSpriteID.eCopyRightEng].SetColor(Color.clear);
                m_SpriteArray[(int)eSpriteID.eCopyRight].SetColor(Color.white);
            }

            // Hides the desk and halts the book so a skip taken mid-animation leaves neither on
            // screen.
            m_TitleDesk.Appear(false);
            m_TitleBook.Halt();

            // Setting eTitle here overrides any mode the calling state set earlier in the same
            // frame.
            m_Mode = eMode.eTitle;
        }
    }

    /// <summary>
    /// Holds a sprite rectangle. The constructors take corners (u0, v0) to (u1, v1), store the size
    /// as their difference, and double the atlas corner and size. For example (112,40,216,72,-66)
    /// gives a 104 by 32 sprite with atlas corner (224,80), atlas size 208 by 64 and y offset -66.
    /// </summary>
    public class UVInfo
    {
        /// <summary>
        /// m_WidthX and m_HeightY are the display size, the U and V fields are the doubled atlas
        /// values, and m_DispX and m_DispY are the centre offset used both to place the sprite and
        /// for hit tests.
        /// </summary>
        public int m_WidthX;
        public int m_HeightY;
        public int m_LeftU;
        public int m_BottomV;
        public int m_WidthU;
        public int m_HeightV;
        public int m_DispY;
        public int m_DispX;

        /// <summary>
        /// Leaves m_DispX at 0, so rows built this way are centred horizontally in both placement
        /// and IsInPoint.
        /// </summary>
        public UVInfo(int u0, int v0, int u1, int v1, int dispY)
        {
            m_WidthX = u1 - u0;
            m_HeightY = v1 - v0;
            m_WidthU = m_WidthX * 2;
            m_HeightV = m_HeightY * 2;
            m_LeftU = u0 * 2;
            m_BottomV = v0 * 2;
            m_DispY = dispY;
        }
        
        /// <summary>
        /// Same as the five-argument form but also stores a horizontal offset, used by the
        /// visit-web rows.
        /// </summary>
        public UVInfo(int u0, int v0, int u1, int v1, int dispY, int dispX)
        {
            m_WidthX = u1 - u0;
            m_HeightY = v1 - v0;
            m_WidthU = m_WidthX * 2;
            m_HeightV = m_HeightY * 2;
            m_LeftU = u0 * 2;
            m_BottomV = v0 * 2;
            m_DispY = dispY;
            m_DispX = dispX;
        }
        
        /// <summary>
        /// True only when both positions, converted by GameScreen.ScreenToUI, fall inside the box
        /// of m_WidthX by m_HeightY centred at (m_DispX, m_DispY), edges included. The visit-web
        /// row's box spans x 105.5 to 214.5 and y -113.5 to -90.5.
        /// </summary>
        public bool IsInPoint(Vector2 pos2Dst, Vector2 pos2Ded)
        {
            Vector2 basePosUI = Vector2.zero;
            basePosUI.y = m_DispY;
            basePosUI.x = m_DispX;
            
            // ポイント-ウィンドウ内の場合
            Vector2 pos2DstUI = GameScreen.ScreenToUI(pos2Dst);
            // The start point is checked first; the end point is converted and tested only if the
            // start is inside.
            if (basePosUI.x - (m_WidthX / 2f) <= pos2DstUI.x &&
                pos2DstUI.x <= basePosUI.x + (m_WidthX / 2f) &&
                basePosUI.y - (m_HeightY / 2f) <= pos2DstUI.y &&
                pos2DstUI.y <= basePosUI.y + (m_HeightY / 2f))
            {
                // Requiring the end point inside too means a touch that drifts off the button
                // before release does not count.
                Vector2 pos2DedUI = GameScreen.ScreenToUI(pos2Ded);
                if (basePosUI.x - (m_WidthX / 2f) <= pos2DedUI.x &&
                    pos2DedUI.x <= basePosUI.x + (m_WidthX / 2f) &&
                    basePosUI.y - (m_HeightY / 2f) <= pos2DedUI.y &&
                    pos2DedUI.y <= basePosUI.y + (m_HeightY / 2f))
                {
                    return true;
                }
            }
            
            return false;
        }

    }
}
