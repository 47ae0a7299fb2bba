/*
 * Battle-item widget in the lower-left corner: an icon with the item's name and count, plus two
 * arrow buttons for cycling when more than one kind is owned. Update shows it only in battle mode
 * with the world unpaused, and rebuilds the owned list from ItemData on first show or when the
 * data reports an update. It dims to half alpha and ignores input while the player attacks or is
 * dead, the enemy is dead, or a disease forbids items. Tapping the icon uses the selected item.
 * IsTouched tells other touch code whether a screen point falls on the widget.
 */
using UnityEngine;

/// <summary>
/// 戦闘用アイテムのUI（ポーション以外の戦闘アイテムを選んで使う）
/// </summary>
public class UIBattleItem : MonoBehaviour
{
    const float ICON_SIZE = 48.0f;

    const int BUTTON_MAX = 2;

    SpriteManager spriteManager;
    SpriteManager spriteManager2;   // エンチャントアイコン用

    Sprite m_Icon;
    Sprite m_Icon2;
    UIButton[] m_Button;
    DrawText m_Name;

    Vector3 m_IconPos;
    Rect m_IconRect;
    bool m_IconPush;

    /// <summary>
    /// Sized to the whole battle-item table so it can hold every owned kind; only the first
    /// m_ItemMax entries are valid.
    /// </summary>
    GameItem.eID[] m_Item = new GameItem.eID[GameItem.m_BattleItemArray.Length];
    int m_ItemMax;      // 所持している戦闘アイテムの種類数
    int m_ItemSelect;   // 選択中

    bool m_IsShow;
    float m_Alpha = 1.0f;

    ItemData m_It;

    void Start()
    {
        spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
        GameObject go = GameObject.Find("/GameCommon/FieldUI/SpriteManager2");
        // Without a SpriteManager2 object, second-range icons are drawn with the first manager.
        spriteManager2 = (go != null) ? go.GetComponent<SpriteManager>() : spriteManager;

        m_It = UserData.Instance.GetItemData();

        // 左下に配置
        m_IconPos = new Vector3(-GameScreen.Width / 2 + 32 + 24, -GameScreen.Height / 2 + 24 + 8, 0f);
        // The hit rect is centered on the icon in the same centered UI coordinates, spanning 24
        // units either way from m_IconPos.
        m_IconRect = new Rect(m_IconPos.x - ICON_SIZE / 2, m_IconPos.y - ICON_SIZE / 2, ICON_SIZE, ICON_SIZE);

        m_Icon = spriteManager.AddSpriteBB(gameObject, ICON_SIZE, ICON_SIZE, 0, 256, 48, 48);
        m_Icon.clientTransform.position = m_IconPos;
        m_Icon.Transform();
        m_Icon2 = spriteManager2.AddSpriteBB(gameObject, ICON_SIZE, ICON_SIZE, 0, 0, 48, 48);
        m_Icon2.clientTransform.position = m_IconPos;
        m_Icon2.Transform();

        m_Button = new UIButton[BUTTON_MAX];
        for (int i = 0; i < BUTTON_MAX; i++)
        {
            m_Button[i] = new UIButton(spriteManager, gameObject, 36, 28, 372, 228);
            m_Button[i].ActiveUV(410, 228);
            // The buttons sit 44 units left and right of the icon center and 6 units below it.
            m_Button[i].position = m_IconPos + new Vector3(-44 + i * 88, -6, 0);
        }
        m_Button[1].Reverse();

        m_Name = new DrawText(m_IconPos + new Vector3(0, ICON_SIZE / 2 + 8, 0), string.Empty);
        m_Name.SetAnchor(TextAnchor.MiddleCenter);

        // Starts hidden; m_ItemMax is still 0 here, so ShowItem skips the enchant lookup.
        ShowItem(false);

        GameSystem.Instance.SetBattleItem(this);
    }

    void Update()
    {
        GameSystem gs = GameSystem.Instance;
        // A UI pause freezes the widget as it is, neither hiding nor updating it.
        if (gs.IsPaused(GameSystem.ePause.eUI))
        {
            return;
        }

        // 戦闘中以外は表示しない
        if (gs.IsPaused(GameSystem.ePause.eWorld) || gs.GetMode() != GameSystem.eMode.eMode_Battle)
        {
            if (m_IsShow)
            {
                ShowItem(false);
            }
            return;
        }

        // Rebuilding on first show picks up item changes made while the widget was hidden.
        if (!m_IsShow || m_It.IsUpdate())
        {
            SetItem();
        }
        if (m_ItemMax <= 0)
        {
            if (m_IsShow)
            {
                ShowItem(false);
            }
            return;
        }

        // 攻撃中・行動不能・敵撃破時、アイテム使用不可の状態異常なら使えない
        EnemyActBase eb = gs.GetBattleEnemy();
        bool enabled = !(gs.GetPlayer().IsAttacking() || gs.GetPlayer().IsDead() || (eb != null && eb.IsDead())
            || UserData.Instance.GetPlayerData().IsDiseased(PlayerData.eDisease.eCantUseItem));
        // The dimmed alpha is kept in m_Alpha and applied by ShowItem below.
        m_Alpha = enabled ? 1.0f : 0.5f;
        if (enabled)
        {
            Controller();
        }
        ShowItem(true);
    }

    void Controller()
    {
        GameSound gSound = GameSound.Instance;
        UITouch.Status ts;

        // 矢印で選択
        if (1 < m_ItemMax)
        {
            for (int i = 0; i < BUTTON_MAX; i++)
            {
                ts = UITouch.Check(m_Button[i].rect);
                // A button acts only when pressed down on it and released there; moving off it
                // before release cancels the press.
                if (ts == UITouch.Status.eDown)
                {
                    m_Button[i].Down();
                }
                else if (m_Button[i].push && ts == UITouch.Status.eUp)
                {
                    m_Button[i].Up();
                    // Adding m_ItemMax - 1 steps back without going negative; e.g. with 3 items
                    // and selection 0, button 0 gives 2 and button 1 gives 1.
                    m_ItemSelect = (m_ItemSelect + (i == 0 ? m_ItemMax - 1 : 1)) % m_ItemMax;
                    SetIcon();
                    gSound.NoteOnNext();
                }
                else if (m_Button[i].push && ts == UITouch.Status.eOut)
                {
                    m_Button[i].Up();
                }
            }
        }

        // アイコンで使用
        ts = UITouch.Check(m_IconRect);
        if (ts == UITouch.Status.eDown)
        {
            m_IconPush = true;
        }
        else if (m_IconPush && ts == UITouch.Status.eUp)
        {
            GameItem.eID id = m_Item[m_ItemSelect];
            // The count drops only when UseItem reports success, and SetItem then rebuilds the
            // list, which removes the item once its count reaches zero.
            if (m_It.UseItem(id))
            {
                m_It.SubItem(id);
                SetItem();
                gSound.NoteOnDecide();
            }
            m_IconPush = false;
        }
        else if (m_IconPush && ts == UITouch.Status.eOut)
        {
            m_IconPush = false;
        }
    }

    // 所持している戦闘アイテムを並べる
    void SetItem()
    {
        // The selection is remembered by ID so it survives the rebuild; if that item is no longer
        // owned, the selection falls back to the first entry.
        GameItem.eID cur = (m_ItemMax > 0) ? m_Item[m_ItemSelect] : GameItem.eID.eInvalid;
        m_ItemMax = 0;
        m_ItemSelect = 0;
        foreach (GameItem.eID id in GameItem.m_BattleItemArray)
        {
            // ポーションはUIItemで使う
            if (id == GameItem.eID.ePortionS || id == GameItem.eID.ePortionM || id == GameItem.eID.ePortionL)
            {
                continue;
            }
            // Only kinds with a positive count are listed, in table order.
            if (m_It.GetItemCount(id) <= 0)
            {
                continue;
            }
            if (id == cur)
            {
                m_ItemSelect = m_ItemMax;
            }
            m_Item[m_ItemMax++] = id;
        }
        SetIcon();
    }

    void SetIcon()
    {
        if (m_ItemMax <= 0)
        {
            return;
        }
        GameItem.ItemInfo info = GameItem.GetItemInfo(m_Item[m_ItemSelect]);
        Vector2 uv = m_It.GetIconUV(info.m_IconID);
        // Icon IDs from FIXED_ICONID2_START upward live on the second sprite sheet, so both the
        // sprite and the manager converting the UV are switched.
        bool enchant = info.m_IconID >= GameItem.FIXED_ICONID2_START;
        Sprite icon = enchant ? m_Icon2 : m_Icon;
        SpriteManager sm = enchant ? spriteManager2 : spriteManager;
        icon.lowerLeftUV = sm.PixelCoordToUVCoord((int)uv.x, (int)uv.y);
        m_Name.SetString(GameMessage.Get(info.m_NameID) + " x" + m_It.GetItemCount(m_Item[m_ItemSelect]));
    }

    void ShowItem(bool val)
    {
        m_IsShow = val;
        float alpha = val ? m_Alpha : 0.0f;
        // Only one of the two icon sprites is visible at a time, matching the one SetIcon filled
        // in.
        bool enchant = m_ItemMax > 0 && GameItem.GetItemInfo(m_Item[m_ItemSelect]).m_IconID >= GameItem.FIXED_ICONID2_START;
        m_Icon.alpha = enchant ? 0.0f : alpha;
        m_Icon2.alpha = enchant ? alpha : 0.0f;
        for (int i = 0; i < BUTTON_MAX; i++)
        {
            // The arrows show only when there is more than one kind to cycle through.
            m_Button[i].alpha = (1 < m_ItemMax) ? alpha : 0.0f;
        }
        m_Name.SetEnabled(val);
        m_Name.alpha = alpha;
    }

    public bool IsTouched(Vector2 touchPos)
    {
        // Touch positions are converted to UI coordinates and tested against the same rects
        // Controller uses; hidden arrows and a hidden widget never count.
        Vector2 uiPos = GameScreen.ScreenToUI(touchPos);
        if (m_IsShow)
        {
            if (1 < m_ItemMax)
            {
                for (int i = 0; i < BUTTON_MAX; i++)
                {
                    if (m_Button[i].rect.Contains(uiPos))
                    {
                        return true;
                    }
                }
            }
            if (m_IconRect.Contains(uiPos))
            {
                return true;
            }
        }
        return false;
    }
}
