/*
 * Controls one AudioSource through requests: the public Req methods only record a wanted mode and
 * fade length, and LateUpdate applies that request, follows the user's volume settings and runs
 * fades. Volume comes from system data: objects tagged "BGM" use the BGM setting times BGM_SCALE,
 * all others the SE setting. When sound is disabled, LateUpdate requests a stop, and play requests
 * are ignored. A negative m_FadeTime means no fade is running.
 */
using UnityEngine;

public class SndPlayer : MonoBehaviour {
  /// <summary>
  /// Example: a BGM setting of 0.8 gives a source volume of 0.4.
  /// </summary>
  const float	BGM_SCALE	= 0.5f;

  private enum eMode {
    ePlay,
    ePause,
    eStop,
    ePlayFromScratch,
    };
  public bool		m_bDontDestroyOnLoad;	//!< DestroyOnLoad禁止かどうか

	private GameObject		m_ThisGO;			//!< 自分自身
	private AudioSource	m_ThisAudioSource;	//!< 自分自身
  /// <summary>
  /// Fade length in the same units as Frame.delta, or -1 when no fade is active.
  /// </summary>
  private float     m_FadeTime;
  /// <summary>
  /// Fade progress: counts up from 0 when fading in, and down from the fade length when fading out.
  /// </summary>
  private float     m_FadeFrame;
  /// <summary>
  /// m_ReqMode holds what the last Req call asked for; m_Mode holds what LateUpdate last applied to
  /// the source.
  /// </summary>
  private eMode     m_ReqMode;
  private eMode     m_Mode;
  private bool      m_bBGM;
  private float     m_Volume = 1.0f;

  void Awake(){
    m_ThisGO			= gameObject;
    m_ThisAudioSource	= gameObject.audio;

    if( m_bDontDestroyOnLoad == true )
    {
      // DestroyOnLoadさせない
      DontDestroyOnLoad( gameObject );
    }

    SystemData	   systemData;
    systemData	= UserData.Instance.GetSystemData();
    m_ReqMode   = eMode.eStop;
    m_Mode      = eMode.eStop;
    m_bBGM      = (gameObject.CompareTag("BGM") == true);
    m_Volume    = (m_bBGM == true)? systemData.GetVolume_BGM() * BGM_SCALE : systemData.GetVolume_SE();
    m_ThisAudioSource.volume = m_Volume;
  }

	// Use this for initialization
	void Start () {
    SystemData	   systemData;

    systemData	= UserData.Instance.GetSystemData();

    m_FadeTime  = -1.0f;
    // A source that is already playing at start, such as one set to play on awake, is taken over
    // in the play state so LateUpdate will track it.
    if(m_ThisAudioSource.isPlaying == true){
      m_ReqMode   = eMode.ePlay;
      m_Mode      = eMode.ePlay;
      m_ThisAudioSource.volume = m_Volume;
      if(systemData.IsEnableSound() == false){
        m_ThisAudioSource.Stop();
      }
    }
  }

  void LateUpdate(){
    SystemData	systemData = UserData.Instance.GetSystemData();
    // ReqStop() with no argument means no fade, so the sound is cut off at once.
    if((systemData.IsEnableSound() == false) && (m_Mode != eMode.eStop)){
      ReqStop();
    }

    switch(m_Mode){
    case eMode.ePause:
      switch(m_ReqMode){
      case eMode.ePlay:		    //!< 演奏開始
      case eMode.ePlayFromScratch:
        m_ThisAudioSource.Play();
        m_ThisAudioSource.volume = m_Volume;
        m_ReqMode   = eMode.ePlay;
        m_Mode      = eMode.ePlay;
        break;
      case eMode.eStop:		    //!< 演奏終了
        // During a fade-out, Stop is left to the fade block below, which calls it when the counter
        // reaches zero.
        if(m_FadeTime < 0.0f){
          m_ThisAudioSource.Stop();
        }
        m_Mode      = m_ReqMode;
        break;
      }
      break;
    case eMode.eStop:
      switch(m_ReqMode){
      case eMode.ePlay:		    //!< 演奏開始
      case eMode.ePlayFromScratch:
        m_ThisAudioSource.Play();
        m_ThisAudioSource.volume = m_Volume;
        m_ReqMode   = eMode.ePlay;
        m_Mode      = eMode.ePlay;
        break;
      }
      break;
    case eMode.ePlay:
      switch(m_ReqMode){
      case eMode.ePause:		//!< 演奏一時停止
        if(m_FadeTime < 0.0f){
          m_ThisAudioSource.Pause();
        }
        m_Mode      = m_ReqMode;
        break;
      case eMode.eStop:		    //!< 演奏終了
        if(m_FadeTime < 0.0f){
          m_ThisAudioSource.Stop();
        }
        m_Mode      = m_ReqMode;
        break;
      case eMode.ePlayFromScratch:	//!< 最初から演奏開始
        m_ThisAudioSource.Play();
        // Restarting keeps the current volume, so a fade that is already running carries on.
        m_ReqMode   = eMode.ePlay;
        m_Mode      = eMode.ePlay;
        break;
      }

      if(m_Mode == eMode.ePlay){
        float	     volume = (m_bBGM == true)? systemData.GetVolume_BGM() * BGM_SCALE : systemData.GetVolume_SE();
        // A non-looping clip that has ended returns to the stop state and drops any pending fade.
        if((m_ThisAudioSource.loop == false) && (m_ThisAudioSource.isPlaying == false)){
          m_ThisAudioSource.Stop();
          m_ReqMode   = eMode.eStop;
          m_Mode      = eMode.eStop;
          m_FadeTime  = -1.0f;
        } else if(volume != m_Volume){
          m_Volume                    = volume;
          m_ThisAudioSource.volume    = volume;
        }
      }
      break;
    }

    // Example: ReqStop(30) sets both counters to 30. Each frame Frame.delta is subtracted, so at
    // 15 the volume is half of m_Volume. At 0 the source stops and its volume is reset to
    // m_Volume, so the next play starts at full level.
    if(m_FadeTime >= 0.0f){
      switch(m_Mode){
      case eMode.ePlay:		//!< プレイ中
        m_FadeFrame += Frame.delta;
        if(m_FadeFrame >= m_FadeTime){
          m_FadeTime  = -1.0f;
          m_ThisAudioSource.volume    = m_Volume;
          return ;
        }
        break;
      case eMode.ePause:		//!< ポーズ中
        m_FadeFrame -= Frame.delta;
        if(m_FadeFrame <= 0.0f){
          m_FadeTime  = -1.0f;
          m_ThisAudioSource.volume    = m_Volume;
          m_ThisAudioSource.Pause();
          return ;
        }
        break;
      case eMode.eStop:		//!< ストップ中
        m_FadeFrame -= Frame.delta;
        if(m_FadeFrame <= 0.0f){
          m_FadeTime  = -1.0f;
          m_ThisAudioSource.volume    = m_Volume;
          m_ThisAudioSource.Stop();
          return ;
        }
        break;
      }
      // Fade-in example: ReqPlay(20) starts the counter at 0 and raises it to 20, taking the
      // volume from 0 up to m_Volume.
      m_ThisAudioSource.volume    = Mathf.Lerp(0.0f, m_Volume, m_FadeFrame / m_FadeTime);
    }
  }

  // 再生する
  public	void	ReqPlay(){
    ReqPlay(0);
  }
  public	void	ReqPlay(int fade_in_time){
    SystemData	systemData;

    systemData	= UserData.Instance.GetSystemData();

    if(systemData.IsEnableSound() == false){
      return ;
    }

    // Repeated play requests are ignored; ePlayFromScratch is turned back into ePlay once applied,
    // so a later ReqPlay still registers.
    if(m_ReqMode == eMode.ePlay){
      return ;
    }

    if(fade_in_time <= 0){
      m_FadeTime    = -1.0f;
    } else {
      m_FadeFrame   = 0.0f;
      m_FadeTime    = (float)(fade_in_time);
    }
    m_ReqMode = eMode.ePlay;
  }

  // 最初から再生する
  public	void	ReqPlayFromScratch(){
    ReqPlayFromScratch(0);
  }
  public	void	ReqPlayFromScratch(int fade_in_time){
    SystemData	systemData;

    systemData	= UserData.Instance.GetSystemData();

    if(systemData.IsEnableSound() == false){
      return ;
    }

    if(m_ReqMode == eMode.ePlayFromScratch){
      return ;
    }

    if(fade_in_time <= 0){
      m_FadeTime    = -1.0f;
    } else {
      m_FadeFrame   = 0.0f;
      m_FadeTime    = (float)(fade_in_time);
    }
    m_ReqMode = eMode.ePlayFromScratch;
  }

  // 停止する
  public	void	ReqStop(){
    ReqStop(0);
  }
  public	void	ReqStop(int fade_out_time){
    // Stop and pause skip the sound-enabled check, so they still work after sound has been turned
    // off.
    if(m_ReqMode == eMode.eStop){
      return ;
    }

    if(fade_out_time <= 0){
      m_FadeTime    = -1.0f;
    } else {
      m_FadeFrame   = (float)(fade_out_time);
      m_FadeTime    = (float)(fade_out_time);
    }
    m_ReqMode = eMode.eStop;
  }

  // 一時停止する
  public	void	ReqPause(){
    ReqPause(0);
  }
  public	void	ReqPause(int fade_out_time){
    if(m_ReqMode == eMode.ePause){
      return ;
    }

    if(fade_out_time <= 0){
      m_FadeTime    = -1.0f;
    } else {
      m_FadeFrame   = (float)(fade_out_time);
      m_FadeTime    = (float)(fade_out_time);
    }
    m_ReqMode = eMode.ePause;
  }

  //!< 演奏しているかどうか
  public	bool	IsPlaying(){
    return !IsStopped();
  }
  /// <summary>
  /// A stopped source counts as stopped only after its fade-out has finished, so IsPlaying stays
  /// true until then.
  /// </summary>
  public	bool	IsStopped(){
    bool ret = (m_Mode == eMode.eStop);
    
    if( ret == true ){
      ret = m_FadeTime < 0.0f;
    }

    return ret;
  }

  //!< GameObject
	public	GameObject	GetGameObject()
	{
		return m_ThisGO;
	}

  //!< AudioSource
	public	AudioSource	GetSource()
	{
		return m_ThisAudioSource;
	}
}
