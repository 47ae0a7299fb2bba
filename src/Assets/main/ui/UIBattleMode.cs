/*
 * Draws the battle HUD: a shield sprite with a fading support sprite, the enemy life bar with a
 * lagging diff bar, the enemy level digits and name, a combo counter and floating damage numbers.
 * Update polls the GameSystem mode each frame. On the first battle frame it calls Disp to build
 * the sprites through SpriteManager, and when the mode leaves battle it calls Clear to remove
 * them. World pause hides the HUD through alpha in ShowObject. BattleHide and BattleShow toggle
 * m_Hide, which makes ShowObject, ShildSupportAlpha, SetPosition and UsableSheild return early.
 */
using UnityEngine;

public class UIBattleMode : MonoBehaviour
{
    /// <summary>
    /// Indices into m_EneLvSpr: Lv1 to Lv1000 are the four digit slots 0 to 3, Lv is the label slot
    /// 4, and Max (5) sizes the array.
    /// </summary>
    enum eEnLvUI
    {
        Lv1,
        Lv10,
        Lv100,
        Lv1000,
        Lv,

        Max,
    }

    /// <summary>
    /// Alpha for a dimmed shield (unusable, or enemy dead), and the fixed alpha ratio of the life
    /// bar background.
    /// </summary>
    const float DISABLE_ALPHA = 0.5f;

    /// <summary>
    /// Size of the damage-number ring in m_DamageArray.
    /// </summary>
    const int MAX_DAMAGE_UI = 8;

    /// <summary>
    /// Width of a full enemy life bar; m_EneLife and m_OldEneLife are widths in the range 0 to 134.
    /// </summary>
    const float ENE_LIFE_BAR_W = 134.0f;

    const float ENE_LIFE_BAR_H = 7f;

    /// <summary>
    /// Frame width; the centre piece gets 152 - 18 - 18 = 116 between the two 18-wide end pieces.
    /// </summary>
    const float ENE_LIFE_FRM_W = 152.0f;

    const float ENE_LIFE_FRM_H = 16.0f;

    /// <summary>
    /// Size of one digit cell in the sprite atlas; digits sit side by side in it, 16 pixels apart.
    /// </summary>
    const int LV_NUM_W = 16;
    const int LV_NUM_H = 16;

    const int LV_LABEL_W = 32;
    const int LV_LABEL_H = 16;

    Sprite m_Shield;
    Sprite[] m_ShieldSupport;

    private SpriteManager spriteManager;

    Rect m_ShieldRect;

    /// <summary>
    /// Fade factor from 0 to 1 for the shield support sprite. Update raises it while m_ShdX is
    /// below 108 and lowers it otherwise.
    /// </summary>
    float m_ShildAlpha = 0;
    /// <summary>
    /// True between Disp and Clear; Update uses it to build the sprites only once per battle.
    /// </summary>
    bool m_IsBattle = false;
    /// <summary>
    /// Whether ShowObject last made the HUD visible; it is not updated while m_Hide is set.
    /// </summary>
    bool m_IsShow = false;
    /// <summary>
    /// Set by BattleHide and cleared by BattleShow; while set, the alpha and position methods leave
    /// the sprites alone.
    /// </summary>
    bool m_Hide = false;

    /// <summary>
    /// Only drives the support fade in Update. BattlePos sets it to 100, which is below 108, so the
    /// support fades in.
    /// </summary>
    float m_ShdX;

    public Rect shieldRect { get { return m_ShieldRect;} }

    /// <summary>
    /// The shield is placed at half the screen width minus this value, so it sits just inside the
    /// right edge.
    /// </summary>
    float m_TouchRadius = 25.0f;
    bool m_ShieldUsable = true;

    /// <summary>
    /// Anchor for the life bar, the frame and the level digits, set in Start near the bottom of the
    /// screen.
    /// </summary>
    Vector3 m_EneStatusPos;
    Vector3 m_EneNamePos;

    Sprite m_EneStatusFrameL;
    Sprite m_EneStatusFrameC;
    Sprite m_EneStatusFrameR;
    Sprite m_EneLifeBar;
    Sprite m_EneLifeBarDiff;
    Sprite m_EneLifeBarBack;

    /// <summary>
    /// Only x is read: the distance from m_EneStatusPos to the left edge of the bar.
    /// </summary>
    Vector2 ENE_LIFE_BAR_OFFS = new Vector2(9.0f,-4.0f);

    /// <summary>
    /// Atlas pixel position of digit 0; digit d is read at x = 32 + 16 * d, so 7 is read at x 144.
    /// </summary>
    private Vector2 LV_NUM_UV = new Vector2(32.0f, 496.0f);
    private Vector2 LV_LABEL_UV = new Vector2(0.0f, 496.0f);

    Sprite[] m_EneLvSpr;

    /// <summary>
    /// Width of the front bar after the last hit. m_OldEneLife is the trailing diff bar width, and
    /// m_EneLifeWait counts down before the trail starts to shrink.
    /// </summary>
    private float m_EneLife;
    private float m_OldEneLife;
    private float m_EneLifeWait;

    UIDamage[] m_DamageArray = new UIDamage[MAX_DAMAGE_UI];

    /// <summary>
    /// Next slot to use in m_DamageArray; it wraps to 0 after the last slot.
    /// </summary>
    int m_CurIdx_DmgUI;

    UIDamage m_PlayerDamage;
    Vector2 PLAYERDMG_POS = Vector2.zero;

    UICombo m_Combo;

    DrawText m_EneNameLabel;
    DrawText m_EneNameLabelShadow;

    // Use this for initialization
    void Awake()
    {
        // Registers this HUD with GameSystem in Awake, so it is reachable before any Start runs.
        GameSystem system = GameSystem.InstanceAtAwake;

        system.SetUIBattleMode(this);
    }

    void Start()
    {
        // Looks the SpriteManager up by scene path; Disp, Clear, BattleShow and BattleHide all
        // depend on it.
        spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();

        // Both positions are measured up from the bottom edge, taken as -Height/2.
        m_EneStatusPos = new Vector3(-76.0f, -GameScreen.Height / 2 + 30, 0.0f);
        m_EneNamePos = new Vector3(0, -GameScreen.Height / 2 + 17, 0);

        m_Shield = null;

        m_EneLifeBarDiff = null;
        m_EneLifeBar = null;
        m_EneStatusFrameL = null;
        m_EneStatusFrameC = null;
        m_EneStatusFrameR = null;

        // Two slots are allocated, but only index 0 is ever filled.
        m_ShieldSupport = new Sprite[2];
        m_ShieldSupport[0] = null;

        // A 48 by 48 area inset 4 units from the bottom-left corner, exposed through shieldRect.
        m_ShieldRect = new Rect(
            -GameScreen.Width / 2 + 4,
            -GameScreen.Height / 2 + 4,
            48.0f,
            48.0f);

        // Starts both bars at full width, so the first hit shrinks from 134.
        m_EneLife = m_OldEneLife = ENE_LIFE_BAR_W;

        m_EneLvSpr = new Sprite[(int)eEnLvUI.Max];

        // The damage widgets are created once here and reused for every battle.
        m_Combo = new UICombo(gameObject);

        for(int i = 0;i < MAX_DAMAGE_UI;i++)
        {
            m_DamageArray[i] = new UIDamage(gameObject);
        }

        m_CurIdx_DmgUI = 0;

        m_PlayerDamage = new UIDamage(gameObject);

        // Player damage uses a pink tint at 0.7 scale to set it apart from damage dealt to
        // enemies.
        m_PlayerDamage.SetColor(new Color(1.0f,0.6f,0.6f));
        m_PlayerDamage.SetScale(0.7f);

        PLAYERDMG_POS.x = -88.0f;
        // Fixed spot near the top-left corner, below the header band.
        PLAYERDMG_POS.y = GameScreen.Height / 2 - 11.0f - GameScreen.Header;
    }

    // Update is called once per frame
    void Update()
    {
        GameSystem system = GameSystem.Instance;

        // A UI pause freezes the whole HUD, including the fades, the life trail and the damage
        // numbers.
        if (system.IsPaused(GameSystem.ePause.eUI))
        {
            return;
        }

        PlayerAct player = GameSystem.Instance.GetPlayer();

        if (system.GetMode() == GameSystem.eMode.eMode_Battle)
        {
            // Runs once, on the first battle frame; m_IsBattle stops any repeat.
            if (!m_IsBattle)
            {
                Disp();
            }

            // A world pause hides the HUD through alpha without destroying it; the show-state
            // check avoids redoing the alpha work each frame.
            if(system.IsPaused(GameSystem.ePause.eWorld))
            {
                if(m_IsShow == true)
                {
                    ShowObject(false);
                }
            }
            else
            {
                if(m_IsShow == false)
                {
                    ShowObject(true);
                }
            }

        }
        else
        {
            // Leaving battle tears down the sprites, and the return skips all per-frame battle
            // work.
            if (m_IsBattle)
            {
                Clear();
            }

            return;
        }

        // alphaを設定
        if (m_ShdX < 100.0f + 8.0f)
        {
            m_ShildAlpha += Frame.deltaOrg / 10.0f;
            if (m_ShildAlpha > 1.0f)
            {
                m_ShildAlpha = 1.0f;
            }
        }
        else
        {
            m_ShildAlpha -= Frame.deltaOrg / 10.0f;
            if (m_ShildAlpha < 0.0f)
            {
                m_ShildAlpha = 0.0f;
            }
        }

        ShildSupportAlpha();

        // Makes the diff bar trail behind. For example, a hit from 134 to 67 moves the front bar
        // at once, while the diff bar holds at 134 until the 15-unit wait set by EneStatusLife
        // runs out. It then shrinks by deltaOrg per update, clamped at 67. When life rises, the
        // diff bar jumps up to match.
        if (m_EneLifeWait > 0.0f)
        {
            m_EneLifeWait -= Frame.deltaOrg;
        }
        else
        {
            if (m_OldEneLife < m_EneLife)
            {
                m_OldEneLife = m_EneLife;
                EneStatusLife_red();
            }
            else if (m_OldEneLife > m_EneLife)
            {
                m_OldEneLife -= Frame.deltaOrg;
                m_OldEneLife = m_OldEneLife < m_EneLife ? m_EneLife : m_OldEneLife;
                EneStatusLife_red();
            }
        }

        // Shows the player's current combo count each frame.
        m_Combo.Update(player.GetComboCnt());

        for (int i = 0; i < MAX_DAMAGE_UI; i++)
        {
            if (m_DamageArray[i] != null)
            {
                m_DamageArray[i].Update();
            }
        }

        if(m_PlayerDamage != null)
        {
            m_PlayerDamage.Update();
        }

        return;
    }

    /// <summary>
    /// Builds every battle sprite from the atlas through SpriteManager. The order of the
    /// MoveToFront calls sets how the background, diff, front bar and frame layers stack. It also
    /// reads the current battle enemy for its name, so one must exist when this runs. BattlePos
    /// does all the placing, and the flags are set last.
    /// </summary>
    public void Disp()
    {
        m_Shield = spriteManager.AddSpriteBB(
            gameObject,
            42,
            42,
            376,48,
            42,42);

        m_ShieldSupport[0] = spriteManager.AddSpriteBB(
            gameObject,
            24,
            48,
            488, 292,
            24,48);
        spriteManager.MoveToFront(m_ShieldSupport[0]);

        m_EneLifeBarBack = spriteManager.AddSpriteBB(
            gameObject,
            (int)ENE_LIFE_BAR_W,
            (int)ENE_LIFE_BAR_H,
            2 * 45 + 1, 32 + 9,
            (int)(2.0f), 14);

        m_EneLifeBarDiff = spriteManager.AddSpriteBB(
            gameObject,
            (int)ENE_LIFE_BAR_W,
            (int)ENE_LIFE_BAR_H,
            2 * 37 + 1, 32 + 9,
            (int)(2.0f), 14);

        m_EneLifeBar = spriteManager.AddSpriteBB(
            gameObject,
            (int)ENE_LIFE_BAR_W,
            (int)ENE_LIFE_BAR_H,
            2 * 41 + 1, 32 + 9,
            (int)(2.0f), 14);

        m_EneStatusFrameL = spriteManager.AddSpriteBB(
            gameObject,
            18,
            (int)ENE_LIFE_FRM_H,
            418, 32 + 48,
            18, 16);
        m_EneStatusFrameC = spriteManager.AddSpriteBB(
            gameObject,
            (int)(ENE_LIFE_FRM_W - 18 - 18),
            (int)ENE_LIFE_FRM_H,
            437, 32 + 48,
            2, 16);
        m_EneStatusFrameR = spriteManager.AddSpriteBB(
            gameObject,
            18,
            (int)ENE_LIFE_FRM_H,
            438, 32 + 48,
            18, 16);

        spriteManager.MoveToFront(m_EneLifeBarBack);
        spriteManager.MoveToFront(m_EneLifeBarDiff);
        spriteManager.MoveToFront(m_EneLifeBar);
        spriteManager.MoveToFront(m_EneStatusFrameL);
        spriteManager.MoveToFront(m_EneStatusFrameC);
        spriteManager.MoveToFront(m_EneStatusFrameR);

        m_EneLvSpr[(int)eEnLvUI.Lv] = spriteManager.AddSpriteBB(
           gameObject,
           (int)ENE_LIFE_FRM_H * 2,
           (int)ENE_LIFE_FRM_H,
           (int)LV_LABEL_UV.x, (int)LV_LABEL_UV.y,
           LV_LABEL_W, LV_LABEL_H);


        for (int i = (int)eEnLvUI.Lv1; i <= (int)eEnLvUI.Lv1000; i++)
        {
            m_EneLvSpr[i] = spriteManager.AddSpriteBB(
               gameObject,
               (int)ENE_LIFE_FRM_H,
               (int)ENE_LIFE_FRM_H,
               (int)LV_NUM_UV.x, (int)LV_NUM_UV.y,
               LV_NUM_W, LV_NUM_H);
        }

        EnemyActBase actbase = GameSystem.Instance.GetBattleEnemy();

        m_EneNameLabel = new DrawText(m_EneNamePos, actbase.GetName());
        m_EneNameLabel.SetAnchor(TextAnchor.MiddleCenter);

        // The shadow is offset 1 right, 1 down and 1 nearer on z, in dark grey, to outline the
        // name.
        m_EneNameLabelShadow = new DrawText(m_EneNamePos + new Vector3(1, -1, -1), actbase.GetName());
        m_EneNameLabelShadow.SetAnchor(TextAnchor.MiddleCenter);
        m_EneNameLabelShadow.SetColor(new Color(0.3f, 0.3f, 0.3f));

        BattlePos();

        m_IsBattle = true;
        m_IsShow = true;
    }

    /// <summary>
    /// Resets the front and diff bars to full width; it does not touch m_EneLife or m_OldEneLife.
    /// Positions are bar centres: left edge 9 plus half of 134, so with the anchor at x -76 the bar
    /// centre lands at x 0. The frame pieces sit at the left edge, the centre (+67) and the right
    /// edge (+134).
    /// </summary>
    private void BattlePos()
    {
        m_ShdX = 100.0f;
        SetPosition(m_ShdX);

        m_EneLifeBar.SetSizeXY(ENE_LIFE_BAR_W, -ENE_LIFE_BAR_H);
        m_EneLifeBar.clientTransform.position = m_EneStatusPos + new Vector3(ENE_LIFE_BAR_OFFS.x + 134.0f / 2, 0, 0);
        m_EneLifeBar.clientTransform.rotation = Quaternion.identity;
        m_EneLifeBar.Transform();
        m_EneLifeBarDiff.SetSizeXY(ENE_LIFE_BAR_W, -ENE_LIFE_BAR_H);
        m_EneLifeBarDiff.clientTransform.position = m_EneStatusPos + new Vector3(ENE_LIFE_BAR_OFFS.x + 134.0f / 2, 0, 0);
        m_EneLifeBarDiff.clientTransform.rotation = Quaternion.identity;
        m_EneLifeBarDiff.Transform();
        m_EneLifeBarBack.clientTransform.position = m_EneStatusPos + new Vector3(ENE_LIFE_BAR_OFFS.x + 134.0f / 2, 0, 0);
        m_EneLifeBarBack.clientTransform.rotation = Quaternion.identity;
        m_EneLifeBarBack.Transform();

        m_EneLifeBarBack.alpha = DISABLE_ALPHA;

        m_EneStatusFrameL.clientTransform.position = m_EneStatusPos + new Vector3(ENE_LIFE_BAR_OFFS.x + 0, 0, 0);
        m_EneStatusFrameL.clientTransform.rotation = Quaternion.identity;
        m_EneStatusFrameL.Transform();
        m_EneStatusFrameC.clientTransform.position = m_EneStatusPos + new Vector3(ENE_LIFE_BAR_OFFS.x + 67, 0, 0);
        m_EneStatusFrameC.clientTransform.rotation = Quaternion.identity;
        m_EneStatusFrameC.Transform();
        m_EneStatusFrameR.clientTransform.position = m_EneStatusPos + new Vector3(ENE_LIFE_BAR_OFFS.x + 134, 0, 0);
        m_EneStatusFrameR.clientTransform.rotation = Quaternion.identity;
        m_EneStatusFrameR.Transform();

        SetEneLvPos();
    }

    /// <summary>
    /// Lays out the enemy level left of the status anchor. MathFunc.CalcDigits gives the digit
    /// count and the digits. The count picks the highest digit slot to use, and unused higher slots
    /// are sized to zero. The used slots are placed from index disp_digit down to 0, each moving
    /// right by (16 - 4) * 0.6 = 7.2.
    /// </summary>
    private void SetEneLvPos()
    {
        int digit;
		int[] digits = new int[4];

        EnemyActBase actbase = GameSystem.Instance.GetBattleEnemy();

        MathFunc.CalcDigits(actbase.GetLv(), out digit, ref digits);        // 表示する文字数を取得

        int disp_digit = 0;
        // A count of 1, and any count outside 2 to 4, leaves disp_digit at slot 0, so one digit is
        // shown.
        switch (digit)                                                     // 文字数に応じてスプライトも調整
        {
            case 2:
                {
                    disp_digit = (int)eEnLvUI.Lv10;
                }
                break;
            case 3:
                {
                    disp_digit = (int)eEnLvUI.Lv100;
                }
                break;
            case 4:
                {
                    disp_digit = (int)eEnLvUI.Lv1000;
                }
                break;
        }

        for (int i = (int)eEnLvUI.Lv1000; i > disp_digit; i--)                   // スプライトを数字の数に応じて表示
        {
            m_EneLvSpr[i].SetSizeXY(0.0f, 0.0f);
        }


        Vector2 scale = new Vector2(0.6f, 0.8f);
        Vector2 son_ssc = (Vector2)m_EneStatusPos;

		int marginx = -4;       // スプライト間の隙間

		// Moves the start left by the width of all digits. For a two-digit level, 2 * 12 * 0.6 =
		// 14.4, so slots 1 and 0 are drawn at -14.4 and -7.2 relative to the anchor.
		son_ssc.x -= digit * (16 + marginx) * scale.x;        // 数字の数に応じて座標調整

        int index = disp_digit;
        int idx2 = 0;
        while (index >= (int)eEnLvUI.Lv1)                                                        // Lvの数字を表示。1～
        {
			Vector2 son_ssc2 = new Vector2(idx2 * (16 + marginx) * scale.x, 0);        // スプライト間の隙間

            m_EneLvSpr[index].SetSizeXY(ENE_LIFE_FRM_H * scale.x, -LV_NUM_H * scale.y);
            // Chooses the digit glyph by moving the UV 16 pixels per digit value from LV_NUM_UV.
            m_EneLvSpr[index].lowerLeftUV = spriteManager.PixelCoordToUVCoord((int)(LV_NUM_UV.x + 16.0f * digits[index]), (int)LV_NUM_UV.y);

            m_EneLvSpr[index].clientTransform.position = (Vector3)((Vector2)son_ssc + son_ssc2);
            m_EneLvSpr[index].clientTransform.rotation = Quaternion.identity;
            m_EneLvSpr[index].Transform();

            index--;
            idx2++;
        }

		// Puts the Lv label centre 4 + 32 * 0.6 / 2 = 13.6 units left of the first digit.
		Vector2 son_ssc3 = new Vector2(marginx - LV_LABEL_W * scale.x / 2.0f, 0);        // スプライト間の隙間

        m_EneLvSpr[(int)eEnLvUI.Lv].SetSizeXY(LV_LABEL_W * scale.x, -LV_LABEL_H * scale.y);
        m_EneLvSpr[(int)eEnLvUI.Lv].clientTransform.position = (Vector3)((Vector2)son_ssc + son_ssc3);
        m_EneLvSpr[(int)eEnLvUI.Lv].clientTransform.rotation = Quaternion.identity;
        m_EneLvSpr[(int)eEnLvUI.Lv].Transform();
    }
    /// <summary>
    /// Maps visible to alpha 1 and hidden to alpha 0. The background keeps its DISABLE_ALPHA ratio,
    /// and the support sprite is scaled by its current fade. The name text follows through
    /// textAlpha.
    /// </summary>
    void ShowObject(bool val)
    {
        if(m_Hide == true)
        {
            return;
        }

        m_IsShow = val;
        float alp = val ? 1.0f : 0.0f;

        m_Shield.alpha = alp;
        m_ShieldSupport[0].alpha = alp * m_ShildAlpha;

        m_EneLifeBar.alpha = alp;
        m_EneLifeBarDiff.alpha = alp;
        m_EneLifeBarBack.alpha = alp * DISABLE_ALPHA;

        m_EneStatusFrameL.alpha = alp;
        m_EneStatusFrameC.alpha = alp;
        m_EneStatusFrameR.alpha = alp;

        for (int i = 0; i < (int)eEnLvUI.Max; i++)
        {
            m_EneLvSpr[i].alpha = alp;
        }

        textAlpha = alp;
    }
    /// <summary>
    /// Applies the fade only while the shield is usable and shown; otherwise the alpha set by
    /// UnusableShield or ShowObject stays.
    /// </summary>
    void ShildSupportAlpha()
    {
        if (m_Hide == true)
        {
            return;
        }

        if (m_ShieldUsable == true && m_IsShow)
        {
            m_ShieldSupport[0].alpha = m_ShildAlpha;
        }
    }

    /// <summary>
    /// scx is only stored in m_ShdX, where it steers the support fade. The shield itself is always
    /// placed at the right edge, with the support 16 units to its left. If the battle enemy is
    /// dead, both are dimmed. It does nothing until Disp has created the shield.
    /// </summary>
    public void SetPosition(float scx)
    {
        if (m_Hide == true)
        {
            return;
        }
        if (m_Shield == null)
        {
            return;
        }

        m_ShdX = scx;
        float val = GameScreen.Width / 2 - m_TouchRadius;
        m_Shield.clientTransform.rotation = Quaternion.identity;
        m_Shield.clientTransform.position = new Vector3(val, 0, 0);
        m_Shield.Transform();

        m_ShieldSupport[0].clientTransform.rotation = Quaternion.identity;
        m_ShieldSupport[0].clientTransform.position = new Vector3(val - ENE_LIFE_FRM_H, 0, 0);
        m_ShieldSupport[0].Transform();

        if (GameSystem.Instance.GetBattleEnemy().IsDead())
        {
            m_Shield.alpha = DISABLE_ALPHA;
            m_ShieldSupport[0].alpha = DISABLE_ALPHA;
        }
    }

    /// <summary>
    /// Removes every battle sprite and nulls the references, so the null checks in BattleShow and
    /// BattleHide skip them. Clearing m_IsBattle lets Update call Disp again in the next battle.
    /// The name labels are removed but their references are kept.
    /// </summary>
    public void Clear()
    {
        spriteManager.RemoveSprite(m_Shield);
        spriteManager.RemoveSprite(m_ShieldSupport[0]);

        m_Shield = null;
        m_ShieldSupport[0] = null;

        m_IsBattle = false;

        spriteManager.RemoveSprite(m_EneLifeBarBack);
        spriteManager.RemoveSprite(m_EneLifeBarDiff);
        spriteManager.RemoveSprite(m_EneLifeBar);

        m_EneLifeBarBack = null;
        m_EneLifeBarDiff = null;
        m_EneLifeBar = null;

        spriteManager.RemoveSprite(m_EneStatusFrameL);
        spriteManager.RemoveSprite(m_EneStatusFrameC);
        spriteManager.RemoveSprite(m_EneStatusFrameR);

        m_EneStatusFrameL = null;
        m_EneStatusFrameC = null;
        m_EneStatusFrameR = null;

        m_Combo.Clear();

        m_EneLife = m_OldEneLife = ENE_LIFE_BAR_W;

        for (int i = 0; i < (int)eEnLvUI.Max; i++)
        {
            spriteManager.RemoveSprite(m_EneLvSpr[i]);
            m_EneLvSpr[i] = null;
        }

        if (m_EneNameLabel != null)
        {
            m_EneNameLabel.Remove();
        }

        if (m_EneNameLabelShadow != null)
        {
            m_EneNameLabelShadow.Remove();
        }


        ClearDamage();
    }

    /// <summary>
    /// m_Hide is cleared first so that SetPosition, called through BattlePos, is not skipped. It
    /// then re-shows any sprites that exist and re-lays them out.
    /// </summary>
    public void BattleShow()
    {
        m_Hide = false;

        if (m_Shield != null)
        {
            spriteManager.ShowSprite(m_Shield);
        }
        if (m_ShieldSupport[0] != null)
        {
            spriteManager.ShowSprite(m_ShieldSupport[0]);
        }

        if (m_EneLifeBar != null)
        {
            spriteManager.ShowSprite(m_EneLifeBar);
        }
        if (m_EneLifeBarDiff != null)
        {
            spriteManager.ShowSprite(m_EneLifeBarDiff);
        }
        if (m_EneLifeBarBack != null)
        {
            spriteManager.ShowSprite(m_EneLifeBarBack);
        }

        if (m_EneStatusFrameL != null)
        {
            spriteManager.ShowSprite(m_EneStatusFrameL);
        }
        if (m_EneStatusFrameC != null)
        {
            spriteManager.ShowSprite(m_EneStatusFrameC);
        }
        if (m_EneStatusFrameR != null)
        {
            spriteManager.ShowSprite(m_EneStatusFrameR);
        }

        for (int i = 0; i < (int)eEnLvUI.Max; i++)
        {
            if (m_EneLvSpr[i] != null)
            {
                spriteManager.ShowSprite(m_EneLvSpr[i]);
            }
        }

        BattlePos();

        if (m_EneNameLabel != null)
        {
            m_EneNameLabel.SetEnabled(true);
        }

        if (m_EneNameLabelShadow != null)
        {
            m_EneNameLabelShadow.SetEnabled(true);
        }
    }

    /// <summary>
    /// m_Hide is set first so the alpha methods stop changing the hidden sprites. It hides through
    /// SpriteManager rather than alpha, and drops any damage numbers still on screen.
    /// </summary>
    public void BattleHide()
    {
        m_Hide = true;

        if (m_Shield != null)
        {
            spriteManager.HideSprite(m_Shield);
        }
        if (m_ShieldSupport[0] != null)
        {
            spriteManager.HideSprite(m_ShieldSupport[0]);
        }

        if (m_EneLifeBar != null)
        {
            spriteManager.HideSprite(m_EneLifeBar);
        }
        if (m_EneLifeBarDiff != null)
        {
            spriteManager.HideSprite(m_EneLifeBarDiff);
        }
        if (m_EneLifeBarBack != null)
        {
            spriteManager.HideSprite(m_EneLifeBarBack);
        }

        if (m_EneStatusFrameL != null)
        {
            spriteManager.HideSprite(m_EneStatusFrameL);
        }
        if (m_EneStatusFrameC != null)
        {
            spriteManager.HideSprite(m_EneStatusFrameC);
        }
        if (m_EneStatusFrameR != null)
        {
            spriteManager.HideSprite(m_EneStatusFrameR);
        }

        for (int i = 0; i < (int)eEnLvUI.Max; i++)
        {
            if (m_EneLvSpr[i] != null)
            {
                spriteManager.HideSprite(m_EneLvSpr[i]);
            }
        }

        if(m_Combo != null)
        {
            m_Combo.Disp(false);
        }

        if (m_EneNameLabel != null)
        {
            m_EneNameLabel.SetEnabled(false);
        }

        if (m_EneNameLabelShadow != null)
        {
            m_EneNameLabelShadow.SetEnabled(false);
        }

        ClearDamage();
    }

    /// <summary>
    /// Restores full shield alpha and the current support fade, only when the shield exists and was
    /// unusable.
    /// </summary>
    public void UsableSheild()
    {
        if (m_Hide == true)
        {
            return;
        }

        if (m_ShieldUsable == false && m_Shield != null)
        {
            m_ShieldUsable = true;
            m_Shield.alpha = 1.0f;
            m_ShieldSupport[0].alpha = m_ShildAlpha;
        }
    }
    /// <summary>
    /// Dims the shield and scales the support fade by DISABLE_ALPHA. Unlike UsableSheild, it is not
    /// blocked by m_Hide.
    /// </summary>
    public void UnusableShield()
    {
        if (m_ShieldUsable == true && m_Shield != null)
        {
            m_ShieldUsable = false;
            m_Shield.alpha = DISABLE_ALPHA;
            m_ShieldSupport[0].alpha = DISABLE_ALPHA * m_ShildAlpha;
        }
    }

    /// <summary>
    /// Converts life to a bar width: maxnum 200 and num 50 give 33.5. An unchanged width returns
    /// early, so the wait is not restarted. A maxnum of 0 gives an infinite or NaN width under
    /// float division. Each real change redraws the diff bar at its current trail width and
    /// restarts the 15-unit wait.
    /// </summary>
    public void EneStatusLife(float maxnum, float num)
    {
        if (m_EneLifeBar == null)
        {
            return;
        }

        float life = ((num / maxnum) * ENE_LIFE_BAR_W);

        if (life == m_EneLife)
        {
            // 同値の場合は処理をやめる。
            return;
        }

        m_EneLife = life;

        float posx = ENE_LIFE_BAR_OFFS.x + m_EneLife / 2;

        EneStatusLife_red();

        m_EneLifeBar.SetSizeXY(m_EneLife, ENE_LIFE_BAR_H);
        m_EneLifeBar.clientTransform.position = m_EneStatusPos + new Vector3(posx, 0, 0);
        m_EneLifeBar.clientTransform.rotation = Quaternion.identity;
        m_EneLifeBar.Transform();

        m_EneLifeWait = 15.0f;
    }

    /// <summary>
    /// Draws the diff bar from m_OldEneLife, centred the same way as the front bar, so its left
    /// edge stays fixed.
    /// </summary>
    void EneStatusLife_red()
    {
        if (m_EneLifeBarDiff == null)
        {
            return;
        }

        float posx = ENE_LIFE_BAR_OFFS.x + m_OldEneLife / 2;

        m_EneLifeBarDiff.SetSizeXY(m_OldEneLife, -ENE_LIFE_BAR_H);
        m_EneLifeBarDiff.clientTransform.position = m_EneStatusPos + new Vector3(posx, 0, 0);
        m_EneLifeBarDiff.clientTransform.rotation = Quaternion.identity;
        m_EneLifeBarDiff.Transform();
    }

    /// <summary>
    /// Write-only alpha for the name and its shadow; either label may still be null before the
    /// first Disp.
    /// </summary>
    public float textAlpha
    {
        set
        {
            if (m_EneNameLabel != null)
            {
                m_EneNameLabel.alpha = value;
            }

            if (m_EneNameLabelShadow != null)
            {
                m_EneNameLabelShadow.alpha = value;
            }
        }
    }

    /// <summary>
    /// Uses the damage widgets as a ring: the ninth call reuses slot 0 and overwrites the oldest
    /// number. The position is converted from screen to UI coordinates.
    /// </summary>
    public void DamageDisp(int dmg,Vector2 pos)
    {
        m_DamageArray[m_CurIdx_DmgUI].Activate(dmg,GameScreen.ScreenToUI(pos));

        m_CurIdx_DmgUI++;

        if(m_CurIdx_DmgUI >= MAX_DAMAGE_UI)
        {
            m_CurIdx_DmgUI = 0;
        }
    }

    /// <summary>
    /// There is only one player damage widget, so a new hit replaces the number still showing.
    /// </summary>
    public void PlayerDamageDisp(int dmg)
    {
        m_PlayerDamage.Activate(dmg, PLAYERDMG_POS);
    }

    /// <summary>
    /// Clears every damage widget, both enemy and player; it is called from Clear and from
    /// BattleHide.
    /// </summary>
    public void ClearDamage()
    {
        for(int i = 0;i < MAX_DAMAGE_UI;i++)
        {
            if(m_DamageArray[i] != null)
            {
                m_DamageArray[i].Clear();
            }
        }

        if(m_PlayerDamage != null)
        {
            m_PlayerDamage.Clear();
        }
    }
}
