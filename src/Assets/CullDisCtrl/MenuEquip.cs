/*
 * Runs the equipment page of the menu, with a stats panel, weapon and armor slots, a scrolling
 * list of owned items, and two tabs: one equips an item and one repairs a weapon. Start finds the
 * scene objects and builds the text rows once. PageStart and PageClear then create and remove the
 * page's sprites each time the page opens or closes. Controller is the per-frame entry and
 * dispatches on m_Phase. In the main phase, EquipController reads touches and drives SetItemList,
 * which rebuilds m_ItemArray and the plates, and SetItemPosition, which lays them out. A repair
 * shows a message window, hides the list, and returns to the main phase once the window closes.
 */
using UnityEngine;

public class MenuEquip : MonoBehaviour
{
    /// <summary>
    /// Holds one equipment slot. Index 0 is the weapon and index 1 is the armor. m_Rect is the
    /// touch area, and m_Push tracks a press that began inside it.
    /// </summary>
    public struct EquipSel
    {
        public Sprite m_EquipItem;
        public Sprite m_EquipFrame;
        public bool m_Push;
        public Rect m_Rect;
    }

    /// <summary>
    /// eMain handles list and tab input. eRepair waits on a Yes/No repair prompt. eNoRepair waits
    /// on a close-only notice. Both waiting phases return to eMain when the window closes.
    /// </summary>
    enum ePhase
    {
        eMain,
        eRepair,
        eNoRepair,
    }

    ePhase m_Phase = ePhase.eMain;
    /// <summary>
    /// List geometry in UI units. Rows are LIST_SIZE apart, and LIST_MIN rows fit between LIST_TOP
    /// and LIST_BOTTOM, so the list scrolls only when it has more than LIST_MIN entries.
    /// </summary>
    const int LIST_Y = -24;
    const int LIST_SIZE = 40;
    const int LIST_MIN = 4;
    const float LIST_TOP = 56.0f;
    const float LIST_BOTTOM = -104.0f;
    /// <summary>
    /// First item ids of each category. SetItemList scans WEAPON_NUM ids from 0, from
    /// SUB_WEAPON_TOP and from THROW_WEAPON_TOP, then ARMOR_NUM ids from ARMOR_TOP. Any id below
    /// ARMOR_TOP is treated as a weapon.
    /// </summary>
    const int WEAPON_NUM = 10;
    const int SUB_WEAPON_TOP = 2000;
    const int THROW_WEAPON_TOP = 4000;
    const int ARMOR_TOP = 200000;
    const int ARMOR_NUM = 20;
    EquipSel[] m_Eq;
    MenuItemPlate[] m_Item;
    int m_ListMax;
    ItemData m_It;
    /// <summary>
    /// Item ids shown in the list. Index i matches plate m_Item[i], and only the first m_ListMax
    /// entries are valid.
    /// </summary>
    GameItem.eID[] m_ItemArray;

    Sprite[] m_ScrollBar;
    Sprite[] m_Line;
    protected Vector2[] m_BarUV = new Vector2[3]
    {
        new Vector2(496,80),
        new Vector2(496,96),
        new Vector2(496,98),
    };
    UIButton m_ScrollPointer;
    UIButton[] m_Tab;
    /// <summary>
    /// 0 is the equip tab and 1 is the repair tab. It is set only in Start, so the chosen tab
    /// carries over when the page is reopened.
    /// </summary>
    int m_TabSelect;
    /// <summary>
    /// 0 lists weapons and 1 lists armor on the equip tab. It also picks which status row
    /// ActiveBlink highlights.
    /// </summary>
    int m_EquipSelect;
    /// <summary>
    /// Remembers the list index of the weapon being repaired while the prompt is open, so
    /// Controller can act on it after the Yes answer.
    /// </summary>
    int m_ItemNum;
    /// <summary>
    /// Scroll speed per frame. A fling sets it, and it decays toward zero during auto-move.
    /// </summary>
    float m_DeltaY;
    /// <summary>
    /// List offset with no scroll, at y = 36. m_ListPos.y minus this value is the scroll distance,
    /// which runs from 0 up to (m_ListMax - LIST_MIN) * LIST_SIZE.
    /// </summary>
    Vector3 m_ListPosDef = new Vector3(60, LIST_Y+60, 0);
    Vector3 m_ListPos;
    bool m_Push;
    bool m_AutoMove;
    /// <summary>
    /// Index of the plate pressed down, or -1. Any drag resets it, so a plate released after
    /// dragging is not treated as a tap.
    /// </summary>
    int m_Tap;
    int m_EquipMax;
    int m_Stmax = 7;
    int m_Stx = 40;
    /// <summary>
    /// Vertical spacing after each status row. Rows are stacked from m_Stx downward by the running
    /// sum of these values.
    /// </summary>
    int[] Text_LINE = new int[7] { 18, 14, 16, 14, 20, 34, 0 };
    MenuCtrl m_MenuCtrl;
    UIStatusBar m_StatusBar;
    NicknameTexture m_NickName;
    SpriteManager spriteManager;
    SpriteManager spriteManagerItem;
    Transform m_GUIText;
    Transform[] m_StText;
    Transform[] m_StParam;
    float m_Blink = 0;
    float m_BlinkSpeed = 6f;
    MessageWindow m_Message;

    /// <summary>
    /// Finds the shared UI objects by scene path and instantiates the equip text prefab. It
    /// disables every status text until PageStart positions and shows them. It must run before
    /// PageStart, which uses the arrays allocated here.
    /// </summary>
    void Start()
    {
        m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
        spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
        spriteManagerItem = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
        m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
        m_StatusBar = GameObject.Find("/GameCommon/FieldUI/FieldCtrl").GetComponent<UIStatusBar>();
        m_StText = new Transform[m_Stmax];
        m_StParam = new Transform[m_Stmax];
        m_Line = new Sprite[m_Stmax];
        m_GUIText = (Transform)Instantiate(m_MenuCtrl.m_EquipPrefab, Vector3.zero, Quaternion.identity);
        m_GUIText.transform.parent = GameObject.Find("/MenuUI").transform;
        m_GUIText.transform.position = Vector3.zero;
        int px = 0;
        for (int i = 0; i < m_Stmax; i++)
        {
            m_StText[i] = m_GUIText.FindChild("Text" + i);
            m_StText[i].localScale = GameScreen.GetGUITextScale();
            m_StText[i].GetComponent<GUIText>().enabled = false;
            m_StParam[i] = m_GUIText.FindChild("Param" + i);
            m_StParam[i].localScale = GameScreen.GetGUITextScale();
            m_StParam[i].GetComponent<GUIText>().enabled = false;
            px += Text_LINE[i];
        }
        // Capacity of the plate and id arrays. It covers the 30 weapon ids plus the 20 armor ids
        // that SetItemList can collect.
        m_EquipMax = 50;
        m_Item = new MenuItemPlate[m_EquipMax];
        m_ItemArray = new GameItem.eID[m_EquipMax];
        m_It = UserData.Instance.m_ItemData;
        m_ListPos = m_ListPosDef;
        m_Tab = new UIButton[2];
        m_Eq = new EquipSel[2];
        m_TabSelect = 0;
    }

    /// <summary>
    /// Creates all sprites and buttons for the page and fills in the stats, slots and list. It
    /// resets the scroll and touch state, and PageClear removes everything created here.
    /// </summary>
    public void PageStart()
    {
        m_ScrollBar = new Sprite[3];
        m_ScrollBar[0] = spriteManager.AddSpriteBB(gameObject, 16, 16, (int)m_BarUV[0].x, (int)m_BarUV[0].y, 16, 16, false);
        m_ScrollBar[0].clientTransform.position = new Vector3(230, -LIST_Y + 24, 0);
        m_ScrollBar[0].Transform();
        m_ScrollBar[1] = spriteManager.AddSpriteBB(gameObject, 16, 128, (int)m_BarUV[1].x, (int)m_BarUV[1].y, 16, 2, false);
        m_ScrollBar[1].clientTransform.position = new Vector3(230, LIST_Y, 0);
        m_ScrollBar[1].Transform();
        m_ScrollBar[2] = spriteManager.AddSpriteBB(gameObject, 16, 16, (int)m_BarUV[2].x, (int)m_BarUV[2].y, 16, 16, false);
        m_ScrollBar[2].clientTransform.position = new Vector3(230, LIST_Y - 72, 0);
        m_ScrollBar[2].Transform();
        for (int i = 0; i < 3; i++)
        {
            // The scroll bar starts invisible. SetItemList shows it only when the list has more
            // than LIST_MIN entries.
            m_ScrollBar[i].alpha = 0;
        }
        m_ScrollPointer = new UIButton(spriteManager, gameObject, 14, 28, 482, 80);
        m_ScrollPointer.RectExp(32, 48);
        m_ScrollPointer.position = new Vector3(230, -LIST_Y + 18, 0);
        m_ScrollPointer.ActiveUV(482, 108);
        m_ScrollPointer.alpha = 0;


        int p = 0;
        for (int i = 0; i < m_Stmax; i++)
        {
            m_Line[i] = spriteManager.AddSpriteBB(gameObject, 176, 8, 288, 304, 88, 8, false);
            // Rows 5 and 6 hold the equipped weapon and armor names. They use two lines, with the
            // value 14 units below its label. The other rows put label and value side by side.
            if (i == 5 || i == 6)
            {
                m_StText[i].transform.position = new Vector3(GameScreen.GetGUITextX(-186), GameScreen.GetGUITextY(m_Stx - p), 0);
                m_StParam[i].transform.position = new Vector3(GameScreen.GetGUITextX(-182), GameScreen.GetGUITextY(m_Stx - p - 14), 0);
                m_Line[i].clientTransform.position = new Vector3(-134, m_Stx - p - 32, 0);
                m_Line[i].Transform();
            }
            else
            {
                m_StText[i].transform.position = new Vector3(GameScreen.GetGUITextX(-220), GameScreen.GetGUITextY(m_Stx - p), 0);
                m_StParam[i].transform.position = new Vector3(GameScreen.GetGUITextX(-86), GameScreen.GetGUITextY(m_Stx - p), 0);
                m_Line[i].clientTransform.position = new Vector3(-134, m_Stx - p - 12, 0);
                m_Line[i].Transform();
            }
            m_StText[i].GetComponent<GUIText>().enabled = true;
            m_StParam[i].GetComponent<GUIText>().enabled = true;
            p += Text_LINE[i];
        }

        //装備
        int epx = 0;
        // Sums the first five row spacings (18+14+16+14+20 = 82), so the weapon slot lines up with
        // row 5 at y = 40 - 82. Adding Text_LINE[5] = 34 moves the armor slot to row 6.
        for (int i = 0; i < 5; i++)
        {
            epx += Text_LINE[i];
        }
        for(int i = 0; i < 2; i++)
        {
            m_Eq[i].m_EquipFrame = spriteManager.AddSpriteBB(gameObject, 36, 36, 290, 314, 36, 36, false);
            m_Eq[i].m_EquipFrame.clientTransform.position = new Vector3(-204, m_Stx - epx - 16, 0);
            m_Eq[i].m_EquipFrame.Transform();
            m_Eq[i].m_EquipItem = spriteManagerItem.AddSpriteBB(gameObject, 32, 32, 0, 256, 48, 48, false);
            m_Eq[i].m_EquipItem.clientTransform.position = new Vector3(-206, m_Stx - epx - 16-2, 0);
            m_Eq[i].m_EquipItem.Transform();
            m_Eq[i].m_Push = false;
            // Touch area starting at y = 40 - 82 - 32 = -74 for the weapon slot. It is 176 wide
            // and 32 high, covering the slot's row.
            m_Eq[i].m_Rect = new Rect(-220, m_Stx - epx - 32, 176, 32);
            epx += Text_LINE[i + 5];
        }

        SetParam();

        m_NickName = GameSystem.Instance.GetNicknameTexture();
        if (m_NickName != null)
        {
            m_NickName.SetNameTexture(-220, m_Stx + 16);
        }

        // EquipSelect resets the slot highlight. SetItemList fills the list and scrolls to the
        // equipped item, and SetItemPosition lays it out and clamps the scroll.
        EquipSelect();
        SetItemList();
        SetItemPosition();

        m_Tab[0] = new UIButton(spriteManager, gameObject, 64, 32, 288, 416);
        m_Tab[0].position = new Vector3(130, 80, 0);
        m_Tab[0].ActiveUV(352, 416);
        m_Tab[1] = new UIButton(spriteManager, gameObject, 64, 32, 288, 448);
        m_Tab[1].position = new Vector3(200, 80, 0);
        m_Tab[1].ActiveUV(352, 448);
        // Restores the look of the tab chosen before the page was last closed.
        if (m_TabSelect == 0)
        {
            m_Tab[0].Up();
            m_Tab[1].Down();
        }
        else
        {
            m_Tab[1].Up();
            m_Tab[0].Down();
        }
        m_Push = false;
        m_AutoMove = true;
        m_Tap = -1;
        m_DeltaY = 0;
        m_Phase = ePhase.eMain;
    }

    /// <summary>
    /// Undoes PageStart. It removes plates, sprites, buttons and the nickname texture and disables
    /// the status texts. The text objects from Start are kept for the next PageStart.
    /// </summary>
    public void PageClear()
    {
        for (int i = 0; i < m_EquipMax; i++)
        {
            if (m_Item[i] != null)
            {
                m_Item[i].Remove();
                m_Item[i] = null;
            }
        }

        if (m_NickName != null)
        {
            m_NickName.RemoveNameTexture();
        }

        for (int i = 0; i < m_Stmax; i++)
        {
            m_StText[i].GetComponent<GUIText>().enabled = false;
            m_StParam[i].GetComponent<GUIText>().enabled = false;
            spriteManager.RemoveSprite(m_Line[i]);
        }

        for (int i = 0; i < 2; i++)
        {
            spriteManager.RemoveSprite(m_Eq[i].m_EquipFrame);
            spriteManagerItem.RemoveSprite(m_Eq[i].m_EquipItem);
        }

        for (int i = 0; i < 3; i++)
        {
            spriteManager.RemoveSprite(m_ScrollBar[i]);
        }
        m_ScrollPointer.Remove();

        for (int i = 0; i < 2; i++)
        {
            m_Tab[i].Remove();
        }
    }

    /// <summary>
    /// Writes the player's stats into the value texts. ATK and DEF are the base value plus the
    /// bonus of the currently equipped weapon and armor. It also sets both slots' names and icon
    /// UVs from those items.
    /// </summary>
    public void SetParam()
    {
        PlayerData p = UserData.Instance.GetPlayerData();

        m_StParam[0].GetComponent<GUIText>().text = p.GetLevel().ToString();
        m_StParam[1].GetComponent<GUIText>().text = p.GetHp() + " / " + p.GetHpMax();
        m_StParam[2].GetComponent<GUIText>().text = p.GetApMax().ToString();

        int p_Atk = p.GetAtk() + GameItem.GetWeaponInfo(m_MenuCtrl.GetNowWeapon()).m_Atk;
        m_StParam[3].GetComponent<GUIText>().text = p_Atk.ToString();
        m_StParam[4].GetComponent<GUIText>().text = (p.GetDef() + GameItem.GetArmorInfo(m_MenuCtrl.GetNowArmor()).m_Def).ToString();

        GameItem.ItemInfo it = GameItem.GetItemInfo(m_MenuCtrl.GetNowWeapon());
        m_StParam[5].GetComponent<GUIText>().text = GameMessage.Get(it.m_NameID);
        Vector2 p2 = UserData.Instance.GetItemData().GetIconUV(it.m_IconID);
        m_Eq[0].m_EquipItem.lowerLeftUV = spriteManagerItem.PixelCoordToUVCoord((int)p2.x, (int)p2.y);

        it = GameItem.GetItemInfo(m_MenuCtrl.GetNowArmor());
        m_StParam[6].GetComponent<GUIText>().text = GameMessage.Get(it.m_NameID);
        p2 = UserData.Instance.GetItemData().GetIconUV(it.m_IconID);
        m_Eq[1].m_EquipItem.lowerLeftUV = spriteManagerItem.PixelCoordToUVCoord((int)p2.x, (int)p2.y);
    }

    /// <summary>
    /// Equips the item at list index n. Weapons update the menu, the status bar icon and the player
    /// data, while armor updates only the menu. The loop then re-marks the plates of both equipped
    /// items, and SetParam refreshes the stats.
    /// </summary>
    void Equipment(int n)
    {
        for (int i = 0; i < m_ListMax; i++)
        {
            m_Item[i].selecter = false;
        }
        PlayerData p = UserData.Instance.GetPlayerData();

        if ((int)m_ItemArray[n] < ARMOR_TOP)
        {
            m_MenuCtrl.SetNowWeapon(m_ItemArray[n]);
            m_StatusBar.ChangeWeaponIcon(m_ItemArray[n]);
            p.SetWeapon(m_ItemArray[n]);
        }
        else
        {
            m_MenuCtrl.SetNowArmor(m_ItemArray[n]);
        }
        for (int i = 0; i < m_ListMax; i++)
        {
            if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[i])
            {
                m_Item[i].selecter = true;
            }
            if (m_MenuCtrl.GetNowArmor() == m_ItemArray[i])
            {
                m_Item[i].selecter = true;
            }
        }
        SetParam();
    }

    /// <summary>
    /// Opens one of three message windows for list index n. If the edge already equals the weapon's
    /// m_Edge, nothing can be repaired. If a repair kit is owned, a Yes/No prompt opens; otherwise
    /// a notice names the missing kit. Each case sets the phase that Controller waits on and hides
    /// the list.
    /// </summary>
    void Repair(int n)
    {
        m_ItemNum = n;

        GameItem.ItemInfo it = GameItem.GetItemInfo(m_ItemArray[m_ItemNum]);

        if (m_It.GetWeaponEdge(m_ItemArray[m_ItemNum]) == ((GameItem.WeaponInfo)it).m_Edge)
        {
            string S = GameMessage.Get(((GameItem.WeaponInfo)it).m_NameID) + GameMessage.Get(GameMessage.eID.eWeaponNotRepair);
            m_Message.Open(S, TextAnchor.UpperCenter, MessageWindow.eButton.eClose, false);
            m_Phase = ePhase.eNoRepair;
        }
        else if (m_It.CheckItem(GameItem.eID.eRepairKit))     //修理を許可する　s//
        {
            string S;
            // Chinese messages put the item name in place of a keyword inside the text. Other
            // languages concatenate the item name and message fragments in order.
            if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
            {
                S = GameMessage.Get(GameMessage.eID.eRepair1).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(GameMessage.eID.eNameRepairKitItem))
                        + GameMessage.Get(GameMessage.eID.eRepair2).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(((GameItem.WeaponInfo)it).m_NameID));
            }
            else
            {
                S = GameMessage.Get(GameMessage.eID.eNameRepairKitItem) + GameMessage.Get(GameMessage.eID.eRepair1)
                        + GameMessage.Get(((GameItem.WeaponInfo)it).m_NameID) + GameMessage.Get(GameMessage.eID.eRepair2);
            }
            m_Message.Open(S, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
            m_Phase = ePhase.eRepair;
        }  //修理を許可する　e//
        else
        {
            string S;

            if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
            {
                S = GameMessage.Get(GameMessage.eID.eNoRepair).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(GameMessage.eID.eNameRepairKitItem));
            }
            else
            {
                S = GameMessage.Get(GameMessage.eID.eNameRepairKitItem) + GameMessage.Get(GameMessage.eID.eNoRepair);
            }

            m_Message.Open(S, TextAnchor.UpperCenter, MessageWindow.eButton.eClose, false);
            m_Phase = ePhase.eNoRepair;
        }

        ListClear();
    }

    /// <summary>
    /// Per-frame update for this page. Outside eMain it only waits for the message window to close,
    /// and it returns to eMain after restoring the list with ListView.
    /// </summary>
    public void Controller()
    {
        switch (m_Phase)
        {
            case ePhase.eMain:
                EquipController();
                break;
            case ePhase.eRepair:
                if (m_Message.IsOpen == false)
                {
                    // Yes spends one repair kit and passes the negated maximum edge to
                    // ConsumeWeaponEdge for the stored weapon. SetItemList then rebuilds the list
                    // so the WF percentages are current.
                    if (m_Message.Result == MessageWindow.eSelect.eYes)
                    { 
                        m_It.SubItem(GameItem.eID.eRepairKit); 
                        m_It.ConsumeWeaponEdge(m_ItemArray[m_ItemNum], -GameItem.GetWeaponEdgeMax(m_ItemArray[m_ItemNum])); 
                        SetItemList();
                    }
                    ListView();
                    m_Phase = ePhase.eMain;
                }
                break;
            case ePhase.eNoRepair:
                if (m_Message.IsOpen == false)
                {
                    ListView();
                    m_Phase = ePhase.eMain;
                }
                break;
        }
    }

    /// <summary>
    /// Handles one frame of touch input on the main phase: plates, fling and drag scrolling, the
    /// scroll pointer, the equipment slots, and the tab buttons, in that order. It then updates the
    /// highlight blink.
    /// </summary>
    void EquipController()
    {
        GameSound s = GameSound.Instance;

        UITouch.Status status;
        for (int i = 0; i < m_ListMax; i++)
        {
            status = UITouch.Check(m_Item[i].rect);
            // A press on a visible plate stops auto-scroll and starts tracking a possible tap.
            // Hidden plates past the edges ignore presses.
            if (m_Item[i].hidden == false && status == UITouch.Status.eDown)
            {
                m_Item[i].Down();
                m_AutoMove = false;
                m_Push = true;
                m_Tap = i;
            }
            else if (m_Item[i].push && status == UITouch.Status.eUp)
            {
                // m_Tap is -1 if the finger moved since the press, so releasing after a drag only
                // releases the plate.
                if (m_Tap >= 0)
                {
                    if (m_TabSelect == 0)
                    {
                        Equipment(i);
                        s.NoteOnDecide();
                    }
                    else
                    {
                        // Repair changes the phase and hides the list, so the loop stops here. The
                        // rest of the frame's input is then skipped.
                        Repair(i);
                        s.NoteOnDecide();
                        m_Item[i].Up();
                        m_Tap = -1;
                        return;
                    }
                }
                m_Item[i].Up();
                m_Tap = -1;
            }
            else if (m_Item[i].push && status == UITouch.Status.eOut)
            {
                m_Item[i].Up();
                m_Tap = -1;
            }
        }

        Vector2 delta = GameScreen.VecScreenToUI(new Vector2(UITouch.m_DeltaPos.x, UITouch.m_DeltaPos.y));

        // On release after pressing a plate, the last drag step becomes the fling speed, clamped
        // to ±40, and auto-move starts.
        if (m_Push && UITouch.m_TouchEnd)
        {
            m_DeltaY = delta.y;
            m_AutoMove = true;
            m_DeltaY = (m_DeltaY > 40) ? 40 : m_DeltaY;
            m_DeltaY = (m_DeltaY < -40) ? -40 : m_DeltaY;
            m_Push = false;
            m_Tap = -1;
        }
        if (m_Push && UITouch.m_TouchMove)
        {
            m_DeltaY = delta.y;
            m_ListPos += new Vector3(0, m_DeltaY, 0);
            SetItemPosition();
            m_Tap = -1;
        }

        // Slows the fling by Frame.delta / 2 per call without crossing zero. Below 2 it snaps to
        // the nearest row instead.
        if (m_AutoMove)
        {
            if (m_DeltaY > 0)
            {
                m_DeltaY -= Frame.delta / 2f;
                if (m_DeltaY < 0)
                {
                    m_DeltaY = 0;
                }
            }
            else if (m_DeltaY < 0)
            {
                m_DeltaY += Frame.delta / 2f;
                if (m_DeltaY > 0)
                {
                    m_DeltaY = 0;
                }
            }
            if (Mathf.Abs(m_DeltaY) < 2)
            {
                // lim is the scroll distance modulo the row height. If lim is 25 or more, the list
                // moves up 1 per frame to the next row; if lim is 1 to 24, it moves down 1; at 0
                // it stops. For example, a distance of 70 gives 30 and climbs to 80, while 50
                // gives 10 and drops to 40.
                int work = (int)(m_ListPos.y - m_ListPosDef.y);
                int lim = work % LIST_SIZE;
                if (lim >= LIST_SIZE / 2 + 5)
                {
                    m_DeltaY = 1;
                }
                else if (lim > 0 && lim < LIST_SIZE / 2 + 5)
                {
                    m_DeltaY = -1;
                }
                else
                {
                    m_DeltaY = 0;
                    m_AutoMove = false;
                }
            }
            m_ListPos += new Vector3(0, m_DeltaY, 0);
            SetItemPosition();
        }

        if (m_ListMax > LIST_MIN)
        {
            status = UITouch.Check(m_ScrollPointer.rect);
            if (status == UITouch.Status.eDown)
            {
                m_ScrollPointer.Down();
            }
            else if (m_ScrollPointer.push && status == UITouch.Status.eUp)
            {
                m_ScrollPointer.Up();
                m_AutoMove = true;
            }
            else if (m_ScrollPointer.push && status == UITouch.Status.eOut)
            {
                m_ScrollPointer.Up();
                m_AutoMove = true;
            }

            // Dragging the pointer maps its y into a scroll distance. PI = 42 and PO = -90 bound
            // its travel. With 10 items the range is 240, so the pointer at y = -24 (halfway) sets
            // the distance to 120 and m_ListPos.y to 156.
            if (m_ScrollPointer.push && UITouch.m_TouchMove)
            {
                float PI = -LIST_Y + 18;
                float PO = LIST_Y - 66;

                m_ScrollPointer.position += new Vector3(0, delta.y, 0);
                if (m_ScrollPointer.position.y > PI)
                {
                    m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, PI, m_ScrollPointer.position.z);
                }
                else if (m_ScrollPointer.position.y < PO)
                {
                    m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, PO, m_ScrollPointer.position.z);
                }
                float py = (PI - m_ScrollPointer.position.y) / (PI - PO) * ((m_ListMax - LIST_MIN) * LIST_SIZE);
                m_ListPos.y = py + m_ListPosDef.y;
                SetItemPosition();
            }
        }
        else
        {
            m_ScrollPointer.alpha = 0;
            for (int i = 0; i < 3; i++)
            {
                m_ScrollBar[i].alpha = 0;
            }
        }

        // On the equip tab, releasing inside a slot's rect switches the list between weapons and
        // armor. Sliding out cancels the press.
        if (m_TabSelect == 0)
        {
            for (int i = 0; i < 2; i++)
            {
                status = UITouch.Check(m_Eq[i].m_Rect);
                if (status == UITouch.Status.eDown)
                {
                    m_Eq[i].m_Push = true;
                }
                else if (m_Eq[i].m_Push && status == UITouch.Status.eUp)
                {
                    m_EquipSelect = i;
                    EquipSelect();
                    SetItemList();
                    SetItemPosition();
                    m_Eq[i].m_Push = false;
                    s.NoteOnDecide();
                }
                else if (m_Eq[i].m_Push && status == UITouch.Status.eOut)
                {
                    m_Eq[i].m_Push = false;
                }
            }
        }

        // Pressing the other tab switches immediately on touch-down, then rebuilds the list for
        // the new tab.
        if (m_TabSelect == 0)
        {
            status = UITouch.Check(m_Tab[1].rect);
            if (status == UITouch.Status.eDown)
            {
                m_Tab[0].Down();
                m_Tab[1].Up();
                m_TabSelect = 1;
                EquipSelect();
                SetItemList();
                SetItemPosition();
                s.NoteOnDecide();
            }
        }
        else
        {
            status = UITouch.Check(m_Tab[0].rect);
            if (status == UITouch.Status.eDown)
            {
                m_Tab[1].Down();
                m_Tab[0].Up();
                m_TabSelect = 0;
                EquipSelect();
                SetItemList();
                SetItemPosition();
                s.NoteOnDecide();
            }
        }

        ActiveBlink();
    }

    /// <summary>
    /// Sets both equipment rows back to white and restarts the blink cycle. Without this, the row
    /// that was highlighted before a switch would keep its last blink color.
    /// </summary>
    void EquipSelect()
    {
        m_StText[5].GetComponent<GUIText>().material.color = Color.white;
        m_StParam[5].GetComponent<GUIText>().material.color = Color.white;
        m_StText[6].GetComponent<GUIText>().material.color = Color.white;
        m_StParam[6].GetComponent<GUIText>().material.color = Color.white;
        m_Blink = 0;
    }

    /// <summary>
    /// Only the equip tab blinks. m_Blink wraps within 0 to 180, and red and green follow 1 -
    /// 0.5·sin(m_Blink/180·π) with blue 0. The selected row fades from yellow at 0 to darker yellow
    /// at 90 (0.5, 0.5, 0) and back.
    /// </summary>
    void ActiveBlink()
    {
        if (m_TabSelect == 0)
        {
            m_Blink += Frame.delta * m_BlinkSpeed;
            m_Blink = (m_Blink > 180) ? m_Blink - 180 : m_Blink;
            Color c = new Color(1-Mathf.Sin((m_Blink / 180) * Mathf.PI) * 0.5f, 1-Mathf.Sin((m_Blink / 180) * Mathf.PI) * 0.5f,0, 1);
            if (m_EquipSelect == 0)
            {
                m_StText[5].GetComponent<GUIText>().material.color = c;
                m_StParam[5].GetComponent<GUIText>().material.color = c;
            }
            else
            {
                m_StText[6].GetComponent<GUIText>().material.color = c;
                m_StParam[6].GetComponent<GUIText>().material.color = c;
            }
        }
    }

    /// <summary>
    /// Rebuilds m_ItemArray from owned items: weapons for the repair tab or the weapon slot, armor
    /// otherwise. When it meets the equipped item, it sets the scroll so that row n sits at the
    /// top. Plates are created on first use and reused, and plates past the new count are hidden.
    /// </summary>
    void SetItemList()
    {
        int n = 0;
        if (m_TabSelect == 1 || m_EquipSelect == 0)
        {
            for (int i = 0; i < WEAPON_NUM; i++)
            {
                if (m_It.CheckItem((GameItem.eID)i))
                {
                    m_ItemArray[n] = (GameItem.eID)i;
                    if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[n])
                    {
                        // At this offset, row n's y is m_ListPos.y - n*40 = 36, the top row.
                        // SetItemPosition later clamps it so the last rows do not scroll past the
                        // bottom.
                        m_ListPos.y = m_ListPosDef.y + (n * LIST_SIZE);
                    }
                    n++;
                }
            }
            for (int i = 0; i < WEAPON_NUM; i++)
            {
                if (m_It.CheckItem((GameItem.eID)(i + SUB_WEAPON_TOP)))
                {
                    m_ItemArray[n] = (GameItem.eID)(i + SUB_WEAPON_TOP);
                    if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[n])
                    {
                        m_ListPos.y = m_ListPosDef.y + (n * LIST_SIZE);
                    }
                    n++;
                }
            }
            for (int i = 0; i < WEAPON_NUM; i++)
            {
                if (m_It.CheckItem((GameItem.eID)(i + THROW_WEAPON_TOP)))
                {
                    m_ItemArray[n] = (GameItem.eID)(i + THROW_WEAPON_TOP);
                    if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[n])
                    {
                        m_ListPos.y = m_ListPosDef.y + (n * LIST_SIZE);
                    }
                    n++;
                }
            }
        }
        else
        {
            for (int i = 0; i < ARMOR_NUM; i++)
            {
                if (m_It.CheckItem((GameItem.eID)(i + ARMOR_TOP)))
                {
                    m_ItemArray[n] = (GameItem.eID)(i + ARMOR_TOP);
                    if (m_MenuCtrl.GetNowArmor() == m_ItemArray[n])
                    {
                        m_ListPos.y = m_ListPosDef.y + (n * LIST_SIZE);
                    }
                    n++;
                }
            }
        }
        m_ListMax = n;

        GameObject w = GameObject.Find("/MenuUI");
        for (int i = 0; i < m_ListMax; i++)
        {
            if (m_Item[i] == null)
            {
                Transform tra = (Transform)Instantiate(m_MenuCtrl.m_ItemPrefab, Vector3.zero, Quaternion.identity);
                tra.transform.parent = w.transform;
                m_Item[i] = new MenuItemPlate(spriteManager, spriteManagerItem, gameObject, tra, MenuItemPlate.ePlate.eEquip);
            }
            GameItem.ItemInfo it2 = GameItem.GetItemInfo(m_ItemArray[i]);
            m_Item[i].ItemIcon(it2.m_IconID);
            string s = string.Empty;
            if (m_TabSelect == 0)
            {
                if ((int)m_ItemArray[i] < ARMOR_TOP)
                {
                    s = "ATK+" + ((GameItem.WeaponInfo)it2).m_Atk;
                }
                else
                {
                    s = "DEF+" + ((GameItem.ArmorInfo)it2).m_Def;
                }
            }
            else
            {
                // The repair tab shows edge as a fraction of the maximum in tenths of a percent.
                // For example, 875 is written as "87.5%" and 5 becomes "05", then "0.5%". The zero
                // pad keeps a digit before the point.
                float f = (int)(m_It.GetWeaponEdge(m_ItemArray[i]) / GameItem.GetWeaponEdgeMax(m_ItemArray[i]) * 1000);
                string S = f.ToString();
                if (S.Length < 2)
                {
                    S = "0" + S;
                }
                s = "WF " + S.Substring(0, S.Length - 1) + "." + S.Substring(S.Length - 1) + "%";
            }
            m_Item[i].SetGUIText(m_ItemArray[i], GameMessage.Get(it2.m_NameID), GameMessage.Get(it2.m_DetailID), s, m_It.GetItemCount(m_ItemArray[i]));
            if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[i])
            {
                m_Item[i].selecter = true;
            }
            if (m_MenuCtrl.GetNowArmor() == m_ItemArray[i])
            {
                m_Item[i].selecter = true;
            }
        }
        for (int i = m_ListMax; i < m_EquipMax; i++)
        {
            if (m_Item[i] != null)
            {
                m_Item[i].hidden = true;
                m_Item[i].alpha = 0;
            }
        }
        // The scroll bar is only turned on here. When the list is short, EquipController hides it
        // again.
        if (m_ListMax > LIST_MIN)
        {
            m_ScrollPointer.alpha = 1;
            for (int i = 0; i < 3; i++)
            {
                m_ScrollBar[i].alpha = 1;
            }
        }
        // Starts auto-move so the list snaps to a row boundary after the rebuild.
        m_AutoMove = true;
    }

    /// <summary>
    /// Clamps the scroll to its range and places each row at m_ListPos.y - i*40. Rows are fully
    /// visible between LIST_TOP and LIST_BOTTOM and fade over 10 units past either edge. For
    /// example, at the default 36, row 3 at -84 is shown and row 4 at -124 is hidden; a row at 61
    /// gets alpha 0.5.
    /// </summary>
    void SetItemPosition()
    {
        if (m_ListMax <= LIST_MIN)
        {
            m_ListPos = m_ListPosDef;
        }
        else
        {
            if (m_ListPos.y < m_ListPosDef.y)
            {
                m_ListPos.y = m_ListPosDef.y;
            }
            else if (m_ListPos.y > m_ListPosDef.y + ((m_ListMax - LIST_MIN) * LIST_SIZE))
            {
                m_ListPos.y = m_ListPosDef.y + ((m_ListMax - LIST_MIN) * LIST_SIZE);
            }
        }

        for (int i = 0; i < m_ListMax; i++)
        {
            float py = m_ListPos.y - (i * LIST_SIZE);
            if (py > LIST_TOP)
            {
                float d = py - LIST_TOP;
                if (d > 10)
                {
                    m_Item[i].alpha = 0;
                    m_Item[i].hidden = true;
                }
                else
                {
                    m_Item[i].hidden = false;
                    m_Item[i].alpha = 1 - (d / 10f);
                }
            }
            else if (py < LIST_BOTTOM)
            {
                float d = LIST_BOTTOM - py;
                if (d > 10)
                {
                    m_Item[i].alpha = 0;
                    m_Item[i].hidden = true;
                }
                else
                {
                    m_Item[i].hidden = false;
                    m_Item[i].alpha = 1 - (d / 10f);
                }
            }
            else
            {
                m_Item[i].hidden = false;
                m_Item[i].alpha = 1;
            }
            if (m_Item[i].hidden == false)
            {
                // Only visible plates are moved, so hidden plates keep their last position.
                m_Item[i].position = new Vector3(m_ListPos.x, py, m_ListPos.z);
            }
        }
        ScrollPointerPosition();
    }

    /// <summary>
    /// Inverse of the pointer drag: it maps the scroll distance onto the pointer's travel from PI =
    /// 42 down to PO = -90. With a range of 240, a distance of 120 puts the pointer at -24. It
    /// returns early when the list is short, which also avoids dividing by a zero range.
    /// </summary>
    void ScrollPointerPosition()
    {
        if (m_ListMax <= LIST_MIN)
        {
            return;
        }
        float PI = -LIST_Y + 18;
        float PO = LIST_Y - 66;
        float py = (m_ListPos.y - m_ListPosDef.y) / ((m_ListMax - LIST_MIN) * LIST_SIZE) * (PI - PO);
        m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, PI - py, m_ScrollPointer.position.z);
    }

    /// <summary>
    /// Hides the list and the stats while a repair message window is open. ListView restores them
    /// once Controller sees the window closed.
    /// </summary>
    void ListClear()
    {
        for (int i = 0; i < m_ListMax; i++)
        {
            m_Item[i].hidden = true;
        }
        for (int i = 0; i < m_Stmax; i++)
        {
            m_StText[i].GetComponent<GUIText>().enabled = false;
            m_StParam[i].GetComponent<GUIText>().enabled = false;
        }
    }

    /// <summary>
    /// Re-runs SetItemPosition to show only the plates in view again, since ListClear hid them all,
    /// and re-enables the stats texts.
    /// </summary>
    void ListView()
    {
        SetItemPosition();
        for (int i = 0; i < m_Stmax; i++)
        {
            m_StText[i].GetComponent<GUIText>().enabled = true;
            m_StParam[i].GetComponent<GUIText>().enabled = true;
        }
    }
}
