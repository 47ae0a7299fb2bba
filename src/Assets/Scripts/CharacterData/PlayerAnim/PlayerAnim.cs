/*
 * Drives the player's legacy Animation component as a state machine. Callers post a wanted state
 * with ReqAnim, and Update moves m_AnimID toward it one step per frame, playing or blending clips
 * and waiting for one-shot clips to end before chaining the next. InitAnimComponent must run
 * before the first Update, because Update, the Is...Playing queries and Enable all use the
 * Animation it fetches. Start fetches the PlayerAct that supplies the weapon type and plays
 * sounds. The arming sequence takes its clip names from a per-weapon set, walking fires footstep
 * sounds at fixed times in the loop clip, and while the world is paused Update freezes the clips
 * and skips the state machine.
 */
using UnityEngine;

// プレイヤーのアニメーションを担当するクラス.
public class PlayerAnim : MonoBehaviour
{
    // アニメーションのID.
    public enum eAnimID
    {
        eAnimIdle,
        eAnimWalk_F,
        eAnimWalk_F_Loop,
        eAnimWalk_F_End,
        eAnimUseItem,
        eAnimArm,
        eAnimArmWithWeapon,
        eAnimArmLoop,
        eAnimArmEnd,
        eAnimArmEndWithoutWeapon,
        eAnimDamage,
        eAnimDown,
    }

    /// <summary>
    /// State whose clips are currently playing. Update changes it only when it takes a transition,
    /// and it can pass through states that callers never request, such as Walk_F_Loop or the arm
    /// steps.
    /// </summary>
    private eAnimID                 m_AnimID;
    /// <summary>
    /// Last value given to ReqAnim. It is never cleared, so a request is re-checked every frame
    /// until the current state has a transition for it; a request that the current state has no
    /// case for is ignored.
    /// </summary>
    private eAnimID                 m_RequestedAnimID;

    // アーム系アニメーションの名前セットをまとめたクラス.
    private class ArmAnim
    {
        /// <summary>
        /// Clip names in playing order: Start01 and Start02 lead in, Loop holds, and Finish01 and
        /// Finish02 lead out. A set is chosen by casting PlayerAct.GetWeaponType() to int as an
        /// index into m_ArmAnimArray, so that value must be 0 to 2 or the lookup throws.
        /// </summary>
        public string m_Start01;
        public string m_Start02;
        public string m_Loop;
        public string m_Finish01;
        public string m_Finish02;

        public ArmAnim(string start01, string start02, string loop, string finish01, string finish02)
        {
            m_Start01  = start01;
            m_Start02  = start02;
            m_Loop     = loop;
            m_Finish01 = finish01;
            m_Finish02 = finish02;
        }
    }

    // アーム系アニメーションの名前セット格納配列.
    private ArmAnim[] m_ArmAnimArray = new ArmAnim[]
    {
        new ArmAnim("ready01_start01", "ready01_start02", "ready01_loop", "ready01_end01", "ready01_end02"),
        new ArmAnim("ready02_start01", "ready02_start02", "ready02_loop", "ready02_end01", "ready02_end02"),
        new ArmAnim("ready03_start01", "ready03_start02", "ready03_loop", "ready03_end01", "ready03_end02"),
    };
    
    public float                    m_BlendFrameToWalk_f    = 5.0f;    // 歩行開始時のブレンドフレーム.
    public float                    m_BlendFrameToWalkEnd_f = 5.0f;    // 歩行終了時のブレンドフレーム.
    /// <summary>
    /// Second footstep time, in seconds within the walk loop clip; Start overwrites this initial
    /// value with Frame.FrameToSecond(20.0f).
    /// </summary>
    private float                   FOOTSE_TIME_1            = 20.0f / Frame.GAME_FPS;

    public float                    m_BlendFrameToArm       = 5.0f;    // 武器装備開始の補間フレーム.
    public float                    m_BlendFrameToArmEnd    = 5.0f;    // 武装解除時の補間フレーム.

    public  float                   m_BlendFrameToDown      = 5.0f;    // ダウン開始時の補間フレーム.
    public  float                   m_BlendFrameToDamage    = 5.0f;    // 防御態勢開始時の補間フレーム.

    /// <summary>
    /// Remembers that Update has already paused the clips, so Helper.PauseAnimation is called only
    /// on the frames where a pause begins or ends.
    /// </summary>
    private bool                    m_bPause;

    /// <summary>
    /// First footstep time, set to 0 in Start, so it fires when the loop clip time crosses the
    /// start of the clip.
    /// </summary>
    private float                   FOOTSE_TIME_0;
    private PlayerAct               m_PlayerAct;
    private Animation               m_ThisAnimation;
    /// <summary>
    /// State of walk_f_loop, whose time Update reads and rewinds to time the footstep sounds.
    /// </summary>
    private AnimationState          m_WalkAnimStat;
    
    public void ReqAnim(eAnimID anim)
    {
        // Only records the request; nothing plays until the next unpaused Update finds a
        // transition for it from the current state.
        m_RequestedAnimID = anim;
    }

    // 現在再生中のアニメーションのIDを返す.
    public eAnimID GetCurrentAnimID()
    {
        return  m_AnimID;
    }

    // アニメーションコンポーネントの初期化.
    public void InitAnimComponent()
    {
        // Takes the first Animation found on this object or its children and caches the walk loop
        // state from it; every other member that touches clips depends on this having run.
        m_ThisAnimation = GetComponentInChildren<Animation>();

        m_ThisAnimation.wrapMode = WrapMode.Loop;
        m_ThisAnimation.Play("stand01");

        m_WalkAnimStat = m_ThisAnimation["walk_f_loop"];
    }

    void Start()
    {
        // PlayerAct is expected on the same object; weapon type lookups and all sounds go through
        // it.
        m_PlayerAct       = GetComponent<PlayerAct>();

        m_AnimID          = eAnimID.eAnimIdle;
        m_RequestedAnimID = eAnimID.eAnimIdle;

        m_bPause          = false;

        FOOTSE_TIME_0     = 0;
        FOOTSE_TIME_1     = Frame.FrameToSecond(20.0f);
    }

    void Update()
    {
        // ゲーム進行がポーズ状態にあるときはアニメーションを一時停止させて終了.
        if (GameSystem.Instance.IsPaused(GameSystem.ePause.eWorld)) {
            if (m_bPause == false) {
                Helper.PauseAnimation(m_ThisAnimation, true);
                m_bPause = true;
            }
            // Returning here leaves m_AnimID and the request untouched, so a request made while
            // paused is acted on at the first unpaused frame.
            return;
        }

        // ポーズ状態にある場合はアニメーションを再開させる.
        if (m_bPause == true) {
            Helper.PauseAnimation(m_ThisAnimation, false);
            m_bPause = false;
        }

        // 現在のアニメーションに合わせて次に再生するアニメーションを選んで行く.
        switch (m_AnimID)
        {
        // From idle, each handled request starts at once with a blend; an Idle request does
        // nothing here.
        case eAnimID.eAnimIdle:

                switch (m_RequestedAnimID)
                {
                case eAnimID.eAnimWalk_F:

                    m_ThisAnimation.wrapMode = WrapMode.Once;
                    Helper.InterpolateAnimation(m_ThisAnimation, "walk_f_start", m_BlendFrameToWalk_f);

                    // Walk_F is a lead-in state: walk_f_start plays once, and the Walk_F case
                    // below waits for it to end.
                    m_AnimID = m_RequestedAnimID;

                    break;

                // 被ダメージ状態 => 防御態勢イン アニメーションへ移行.
                case eAnimID.eAnimDamage:

                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "damage01", m_BlendFrameToDamage);

                        m_AnimID = m_RequestedAnimID;

                    break;

                // 被ダメージ状態 => ダウンアニメーションへ移行.
                case eAnimID.eAnimDown:
                        
                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "down01", m_BlendFrameToDown);

                        m_AnimID = m_RequestedAnimID;

                    break;

                // 武器アイテム装備開始(アニメーションA-I - 防御態勢取りの腕かかげ)
                case eAnimID.eAnimArm:

                        StartArm();
                
                    break;
                }
            
            break;

        case eAnimID.eAnimWalk_F:

                switch (m_RequestedAnimID)
                {
                // 歩行のアニメーションが終了してから再生を開始するプログラム制御.
                case eAnimID.eAnimIdle:
                    
                        // Waits for walk_f_start to finish before changing clips; Play is called
                        // without a blend time, so the next clip starts straight from the finished
                        // pose.
                        if (m_ThisAnimation.IsPlaying("walk_f_start") == false) {
                            m_ThisAnimation.wrapMode = WrapMode.Once;
                            m_ThisAnimation.Play("walk_f_end");

                            m_AnimID = eAnimID.eAnimWalk_F_End;
                        }

                    break;

                // 歩行のアニメーションが終了してから再生を開始するプログラム制御.
                case eAnimID.eAnimWalk_F:

                        // Same wait, after which the looping walk takes over. Walk_F_Loop is
                        // reached only through this step and is never taken from a request
                        // directly.
                        if (m_ThisAnimation.IsPlaying("walk_f_start") == false) {
                            m_ThisAnimation.wrapMode = WrapMode.Loop;
                            m_ThisAnimation.Play("walk_f_loop");

                            m_AnimID = eAnimID.eAnimWalk_F_Loop;
                        }

                    break;

                // 被ダメージ状態 => 防御態勢イン アニメーションへ移行.
                case  eAnimID.eAnimDamage:
                        
                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "damage01", m_BlendFrameToDamage);

                        m_AnimID = m_RequestedAnimID;

                    break;

                // 被ダメージ状態 => ダウンアニメーションへ移行.
                case eAnimID.eAnimDown:

                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "down01", m_BlendFrameToDown);

                        m_AnimID = m_RequestedAnimID;

                    break;

                // 武器アイテム装備開始(アニメーションA-I - 防御態勢取りの腕かかげ)
                case eAnimID.eAnimArm:

                        StartArm();

                    break;
                }
            
            break;

        case eAnimID.eAnimWalk_F_Loop:

            switch (m_RequestedAnimID)
            {
            // 歩行のループ終了時の補間.
            case eAnimID.eAnimIdle:

                    // Leaving the loop does not wait for the cycle to end; walk_f_end is blended
                    // in from wherever the loop currently is.
                    m_ThisAnimation.wrapMode = WrapMode.Once;
                    Helper.InterpolateAnimation(m_ThisAnimation, "walk_f_end", m_BlendFrameToWalkEnd_f);

                    m_AnimID = eAnimID.eAnimWalk_F_End;

                break;

            // 歩行への補間状態はないので終了.
            case eAnimID.eAnimWalk_F:


                // The loop is already running, so a standing Walk_F request leaves it alone; the
                // footstep checks below still run on this frame.
                break;

            // 被ダメージ状態 => 防御態勢イン アニメーションへ移行.
            case  eAnimID.eAnimDamage:
                        
                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "damage01", m_BlendFrameToDamage);

                        m_AnimID = m_RequestedAnimID;

                break;

            // 被ダメージ状態 => ダウンアニメーションへ移行.
            case eAnimID.eAnimDown:

                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "down01", m_BlendFrameToDown);

                        m_AnimID = m_RequestedAnimID;

                break;

            // 武器アイテム装備開始(アニメーションA-I - 防御態勢取りの腕かかげ)
            case eAnimID.eAnimArm:

                        StartArm();

                break;
            }

            // 歩行アニメーションの１ループ終了時に音を鳴らす.
            if (m_WalkAnimStat.time >= m_WalkAnimStat.length) {
                m_WalkAnimStat.time -= m_WalkAnimStat.length;
                m_PlayerAct.NoteOnFootSE();
            }

            // 歩行アニメーションの特定時間で音を鳴らす.
            if ( (m_WalkAnimStat.time > FOOTSE_TIME_0 && (m_WalkAnimStat.time - Frame.deltaSec) <= FOOTSE_TIME_0)
                || (m_WalkAnimStat.time > FOOTSE_TIME_1 && (m_WalkAnimStat.time - Frame.deltaSec) <= FOOTSE_TIME_1 ) ) {
                // Fires when a footstep time lies at or after time - deltaSec and before time,
                // meaning the frame just played crossed it. For example, with a footstep time of
                // 0.33 and deltaSec 0.016, time 0.34 fires because 0.324 <= 0.33, and the next
                // frame at 0.356 does not because 0.34 > 0.33.
                m_PlayerAct.NoteOnFootSE();
            }

            break;

        case eAnimID.eAnimWalk_F_End:

                switch (m_RequestedAnimID)
                {
                // アニメーションが終了した後に直立アニメーションへ移行する.
                case eAnimID.eAnimIdle:

                        // Both exits from Walk_F_End wait for walk_f_end to finish, then play a
                        // footstep sound as they switch clips.
                        if (m_ThisAnimation.IsPlaying("walk_f_end") == false) {
                            m_ThisAnimation.wrapMode = WrapMode.Loop;
                            m_ThisAnimation.Play("stand01");

                            m_PlayerAct.NoteOnFootSE();

                            m_AnimID = m_RequestedAnimID;
                        }

                    break;

                // アニメーションが終了した後に歩行アニメーションへ移行する.
                case eAnimID.eAnimWalk_F:

                        if (m_ThisAnimation.IsPlaying("walk_f_end") == false) {
                            m_ThisAnimation.wrapMode = WrapMode.Once;
                            m_ThisAnimation.Play("walk_f_start");

                            m_PlayerAct.NoteOnFootSE();

                            m_AnimID = m_RequestedAnimID;
                        }

                    break;

                // 被ダメージ状態 => 防御態勢イン アニメーションへ移行.
                case  eAnimID.eAnimDamage:
                        
                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "damage01", m_BlendFrameToDamage);

                        m_AnimID = m_RequestedAnimID;

                    break;

                // 被ダメージ状態 => ダウンアニメーションへ移行.
                case eAnimID.eAnimDown:

                        m_ThisAnimation.wrapMode = WrapMode.Once;
                        Helper.InterpolateAnimation(m_ThisAnimation, "down01", m_BlendFrameToDown);

                        m_AnimID = m_RequestedAnimID;

                    break;

                // 武器アイテム装備開始(アニメーションA-I - 防御態勢取りの腕かかげ)
                case eAnimID.eAnimArm:

                        StartArm();

                    break;
                }

            break;

        // 被ダメージ状態 => 防御態勢イン アニメーションへ移行.
        case eAnimID.eAnimDamage:

                switch (m_RequestedAnimID)
                {
                // 被ダメージ状態 => 被ダメージ完了 => 直立アニメーションへ移行.
                case eAnimID.eAnimIdle:
                        
                        // Unlike the walk states, this switches back to stand01 at once without
                        // checking whether damage01 has finished; IsDamagePlaying lets a caller
                        // see that clip's progress.
                        m_ThisAnimation.wrapMode = WrapMode.Loop;
                        m_ThisAnimation.Play("stand01");
                        
                        m_AnimID = m_RequestedAnimID;
                    
                    break;
                }
            
            break;

        // 被ダメージ状態 => ダウン状態 => 立ち上がる.
        case eAnimID.eAnimDown:

                // No transition leaves Down, so once here Update changes nothing, whatever is
                // requested.
                break;

        // 武器アイテム装備開始(アニメーションA-I - 防御態勢取りの腕かかげ)
        case eAnimID.eAnimArm:
                
                // Once started, the arm chain advances on its own through Arm and ArmWithWeapon to
                // ArmLoop. Only an ArmEnd request moves it on to ArmEnd and then
                // ArmEndWithoutWeapon, and all other requests are ignored until then.
                ArmToHaveWeapon();

            break;

        // 防御態勢が確立した後の制御(アニメーションA-II-A)
        case eAnimID.eAnimArmWithWeapon:

                ArmToArmLoop();

            break;

        case eAnimID.eAnimArmLoop:

                // Only an ArmEnd request leaves the held pose; walk, damage and down requests are
                // not handled in this state.
                if (m_RequestedAnimID == eAnimID.eAnimArmEnd) {
                    FinishArm();
                }

            break;

        case eAnimID.eAnimArmEnd:

                FinishArmToReleaseWeapon();

            break;

        // 防御態勢解除 => 手を下す.
        case eAnimID.eAnimArmEndWithoutWeapon:

                FinishArmToIdle();

            break;
        }
    }

    // アーム系始動.
    private void StartArm()
    {
        // Blends in the first lead-in clip of the current weapon's set. Each later step looks the
        // set up again, so a change of weapon type partway through the chain changes which clip
        // names are checked.
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];

        m_ThisAnimation.wrapMode = WrapMode.Once;
        Helper.InterpolateAnimation(m_ThisAnimation, animSet.m_Start01, m_BlendFrameToArm);

        m_AnimID = eAnimID.eAnimArm;
    }

    // アーム系装備クリア(アーム系アイドルアニメーション始動の割込み).
    private void ArmToHaveWeapon()
    {
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];

        // 腕かかげアニメーションが終了 => 防御態勢イン時のモーションに移行する.
        if (m_ThisAnimation.IsPlaying(animSet.m_Start01) == false) {
            // Once Start01 ends, Start02 is played without a blend, and the arm sound is played at
            // this switch.
            m_ThisAnimation.wrapMode = WrapMode.Once;
            m_ThisAnimation.Play(animSet.m_Start02);

            m_AnimID = eAnimID.eAnimArmWithWeapon;    // アニメーションA-II-Aへ.

            m_PlayerAct.NoteOn(PlayerAct.eSE_ID.eArm);    // 音を鳴らす.
        }
    }

    // アーム系待機状態へ移行(アイドルアーム完全イン=>アーム系アイドルアニメーション始動).
    private void ArmToArmLoop()
    {
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];

        // 防御態勢イン => 防御態勢完了.
        if (m_ThisAnimation.IsPlaying(animSet.m_Start02) == false) {
            // The held pose loops until an ArmEnd request arrives.
            m_ThisAnimation.wrapMode = WrapMode.Loop;
            m_ThisAnimation.Play(animSet.m_Loop);
        
            m_AnimID = eAnimID.eAnimArmLoop;
        }
    }

    // アーム系アニメ終了始動(アーム系アニメーション終了=>防御態勢前の腕おろしアニメーション始動).
    private void FinishArm()
    {
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];

        m_ThisAnimation.wrapMode = WrapMode.Once;
        // Finish01 starts at once with Play, cutting off the loop without a blend.
        m_ThisAnimation.Play(animSet.m_Finish01);

        m_AnimID = eAnimID.eAnimArmEnd;
    }

    // 武器消去(防御態勢始動の割込みで武器消去).
    private void FinishArmToReleaseWeapon()
    {
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];

        // 防御態勢が終了(=>防御態勢解除時のアニメ).
        if (m_ThisAnimation.IsPlaying(animSet.m_Finish01) == false) {

            // The release sound is played as Finish01 ends and Finish02 begins.
            m_PlayerAct.NoteOn(PlayerAct.eSE_ID.eReleaseArm);    // 音を鳴らす.

            m_ThisAnimation.wrapMode = WrapMode.Once;
            m_ThisAnimation.Play(animSet.m_Finish02);

            m_AnimID = eAnimID.eAnimArmEndWithoutWeapon;
        }
    }

    // アーム系始動(防御態勢解除後のアイドルアニメ始動).
    private void FinishArmToIdle()
    {
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];
        m_PlayerAct.GetWeaponType();

        //  防御態勢解除後待機状態にもどった後に、要求される再生アニメーションがある場合は
        //  それを再生する.
        switch (m_RequestedAnimID)
        {
        // 直立状態に移行.
        case eAnimID.eAnimIdle:

                    // Idle and walk requests cut Finish02 short and switch at once. Any other
                    // request, including the ArmEnd still standing from the previous step, waits
                    // for Finish02 to end and then goes to stand01.
                    m_ThisAnimation.wrapMode = WrapMode.Loop;
                    m_ThisAnimation.Play("stand01");

                    m_AnimID = m_RequestedAnimID;

            break;

        // 歩行状態に移行.
        case eAnimID.eAnimWalk_F:

                    m_ThisAnimation.wrapMode = WrapMode.Once;
                    m_ThisAnimation.Play("walk_f_start");
            
                    m_AnimID = m_RequestedAnimID;

            break;

        // キャラクタの防御姿勢が完全に解除されてから切り替わる. 切り替わるアニメの設定は通常の防御姿勢入りのブレンドフレームでよいのでここでは取得しない.
        default:

                if (m_ThisAnimation.IsPlaying(animSet.m_Finish02) == false) {
                    m_ThisAnimation.wrapMode = WrapMode.Loop;
                    m_ThisAnimation.Play("stand01");

                    m_AnimID = eAnimID.eAnimIdle;
                }

            break;
        }
    }

    // 被ダメージアニメが再生中かどうか判定する.
    public bool IsDamagePlaying()
    {
        // Reports only whether the clip itself is playing, regardless of m_AnimID.
        return  m_ThisAnimation.IsPlaying("damage01");
    }

    // ダウンアニメが再生中かどうか判定する.
    public bool IsDownPlaying()
    {
        return  m_ThisAnimation.IsPlaying("down01");
    }

    // 防御態勢解除アニメが再生中かどうか判定する.
    public bool IsFinishArmPlaying()
    {
        ArmAnim animSet = m_ArmAnimArray[(int)m_PlayerAct.GetWeaponType()];
        // Looks up the same weapon set as the arm chain, so it needs the same valid weapon index.
        return m_ThisAnimation.IsPlaying(animSet.m_Finish02);
    }
    
    // アニメーションのEnableを切り替える.
    public void Enable(bool bEnable)
    {
        // Only toggles the Animation component; m_AnimID and the request stay as they are, and
        // Update keeps running its transitions.
        m_ThisAnimation.enabled = bEnable;
    }
}
