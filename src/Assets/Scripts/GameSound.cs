/*
 * Holds one shared instance that plays the menu sound effects and the field BGM through SndPlayer
 * components. Create must be called before Instance is used, because it builds the instance and
 * binds the four effects by hierarchy path. The field BGM follows its own cycle: LoadFieldBGM,
 * then AttachFieldBGM polled until the loaded object appears, then play or stop. DestroyFieldBGM
 * releases it.
 */
using UnityEngine;

/**
 * GameSound は、SE, とBGM の再生を行う
 * シングルトン実装  
 */
public sealed class GameSound
{
    // フィールドのBGMを管理
    private SndPlayer m_FieldBGM = null;

    // メニューの決定ボタンが押されたとき
    private SndPlayer m_DecideSE = null;
    // メニューのキャンセルボタンが押されたとき
    private SndPlayer m_CancelSE = null;
    // メニューのエラーメッセージが表示されているとき
    private SndPlayer m_ErrorSE = null;
    // 文字送りが押されたとき
    private SndPlayer m_NextSE = null;

    private GameSound()
    {
    }

    #region シングルトン実装

    // シングルトンのインスタンスを取得
    private static GameSound m_Instance = null;

    // シングルトン生成時のロック
    private static readonly object m_Lock = new object();

    /** GameStart.cs から呼び出し，生成する */
    public static void Create()
    {
        // Calling Create again keeps the same instance but reruns Init, which rebinds the effects
        // to whatever objects sit at those paths now.
        if (m_Instance == null)
        {
            m_Instance = new GameSound();
        }
        m_Instance.Init();
    }

    /** 安全にアクセス */
    public static GameSound InstanceLock
    {
        get
        {
            // Only the read of m_Instance happens under m_Lock.
            lock (m_Lock)
            {
                return m_Instance;
            }
        }
    }

    /** インスタンスを取得 */
    public static GameSound Instance
    {
        get
        {
            return m_Instance;
        }
    }

    private void Init()
    {
        // メニューのキャンセルボタンが押されたとき
        m_CancelSE = GameObject.Find("SystemObject/SystemSE/Cancel").GetComponent<SndPlayer>();
        // メニューの決定ボタンが押されたとき
        m_DecideSE = GameObject.Find("SystemObject/SystemSE/Decide").GetComponent<SndPlayer>();
        // メニューのエラーメッセージが表示されているとき
        m_ErrorSE = GameObject.Find("SystemObject/SystemSE/Error").GetComponent<SndPlayer>();
        // 文字送りが押されたとき
        m_NextSE = GameObject.Find("SystemObject/SystemSE/Next").GetComponent<SndPlayer>();
    }

    #endregion

    #region フィールドBGM 操作
    public void LoadFieldBGM()
    {
        // The additive scene load is asynchronous, so m_FieldBGM stays null until AttachFieldBGM
        // finds the loaded object.
        if (m_FieldBGM == null)
        {
            Application.LoadLevelAdditiveAsync("BGM_field");
        }      
    }
    
    public bool AttachFieldBGM()
    {
        GameObject go = GameObject.FindGameObjectWithTag("BGM");
        
        if( go != null )
        {
            SndPlayer player = go.GetComponent<SndPlayer>();
            // A player that is already attached is kept, yet the method still returns true
            // whenever any object tagged BGM exists.
            if( m_FieldBGM == null )
            {
                m_FieldBGM = player;
            }
            return true;       
        }
        return false;
    }
    
    public void PlayFieldBGM()
    {
    
        if (m_FieldBGM)
        {
            m_FieldBGM.ReqPlay();
        }      
    }
    
    public void StopFieldBGM(int frame)
    {
        if (m_FieldBGM)
        {
            m_FieldBGM.ReqStop(frame);
        }      
    }
    
    public void DestroyFieldBGM()
    {
        if (m_FieldBGM != null)
        {
            // Clearing the reference afterwards lets LoadFieldBGM load the scene again and makes
            // IsDestoryedBGM report true.
            Helper.DestroyAll(m_FieldBGM.GetGameObject());
            m_FieldBGM = null;
        }
    }
    
    public bool IsDestoryedBGM()
    {
        return (m_FieldBGM == null);
    }
    
    public bool IsStoppedFieldBGM()
    {
        if (m_FieldBGM)
        {
            return m_FieldBGM.IsStopped();
        }
        
        // With no player attached nothing can be playing, so this counts as stopped.
        return true;
    }
    #endregion

    #region System SE 再生
    /** 決定 （Button.cs から呼ばれる）*/
    public void NoteOnDecide()
    {
        if (m_DecideSE != null)
        {
            // Each effect restarts from the beginning on every press; a missing binding is skipped
            // without error.
            m_DecideSE.ReqPlayFromScratch();
        }
    }
    /** キャンセル（Button.cs から呼ばれる） */
    public void NoteOnCancel()
    {
        if (m_CancelSE != null)
        {
            m_CancelSE.ReqPlayFromScratch();
        }
    }

    /** エラー表示（Button.cs から呼ばれる） */
    public void NoteOnError()
    {
        if (m_ErrorSE != null)
        {
            m_ErrorSE.ReqPlayFromScratch();
        }
    }

    /** 文字送り表示（Button.cs から呼ばれる） */
    public void NoteOnNext()
    {
        if (m_NextSE != null)
        {
            m_NextSE.ReqPlayFromScratch();
        }
    }
    #endregion
}
