/*
 * Drives the quest page of the menu. Two tab buttons switch between quests accepted but not
 * finished and quests completed, and the chosen set is shown as a vertically scrolling list of
 * MenuQuestList plates with a scroll bar and a draggable pointer. Start caches references, so it
 * must run before PageStart builds the sprites and fills the list; PageClear frees them again.
 * Controller runs each frame to handle taps, drag scrolling with inertia and row snapping.
 * m_ListPos is the shared scroll state: SetItemPosition clamps it, lays the plates out from it and
 * moves the pointer to match.
 */
using UnityEngine;

public class MenuQuest : MonoBehaviour {
    const int BTN_MAX = 2;
    const int LIST_Y = -28;			// 16(リストの下限) - 44(リストの中心)
    /// <summary>
    /// Vertical pitch between list rows in UI units; it equals the 80-unit plate height used by
    /// MenuQuestList, so rows touch without gaps.
    /// </summary>
    const int LIST_SIZE = 80;
    const int LIST_MIN = 2;
    /// <summary>
    /// Band in which plates are fully opaque; a plate whose y lies up to 10 units beyond either
    /// bound fades, and further out it is hidden.
    /// </summary>
    const float LIST_TOP = 32.0f;
    const float LIST_BOTTOM = -88.0f;
    
    /// <summary>
    /// Pixel coordinates in the sprite sheet of the three scroll bar pieces; the middle piece is a
    /// 2-pixel strip stretched to 128 units in PageStart.
    /// </summary>
    protected Vector2[]	m_BarUV = {
		new Vector2(496,  80),		// 上部バー
		new Vector2(496,  96),		// 中部バー(伸ばす)
		new Vector2(496, 98)		// 下部バー
	};
	
    enum ePhase {
    	eOrder,
    	eComplete,
    	eEnd
	};
    
    /// <summary>
    /// Both eOrder and eComplete run the same input handling; eEnd skips it while the highlight
    /// keeps blinking.
    /// </summary>
    private ePhase			m_Phase;
    /// <summary>
    /// Selected tab: 0 lists accepted, unfinished quests and 1 lists completed ones; it also sets
    /// the highlight row in MenuController.
    /// </summary>
    private int				m_Select;
    
    private MenuQuestList[]	m_Quest;
    private UIButton[]		m_MenuButton;
    private Sprite[]		m_ScrollBar;
    private Sprite			m_MenuActive;
    private UIButton		m_ScrollPointer;
	
    /// <summary>
    /// Number of plates filled by SetItemList; only indices below it are positioned, touched or
    /// shown.
    /// </summary>
    private int				m_ListMax;
    /// <summary>
    /// Per-frame scroll step: the last drag delta while dragging, the inertia speed after release
    /// (clamped to ±80 and decayed to zero), then ±1 while snapping to a row.
    /// </summary>
    private float			m_DeltaY;
    /// <summary>
    /// Scroll origin: with m_ListPos at this value plate 0 sits at y 12. m_ListPos.y ranges from 12
    /// up to 12 + (m_ListMax-2)*80, and a larger y shows later plates; with 5 plates the limit is
    /// 252.
    /// </summary>
    private Vector3			m_ListPosDef = new Vector3(60, 12, 0);
    private Vector3			m_ListPos;
	/// <summary>
	/// m_Push marks a drag that began on a plate, m_AutoMove enables inertia and snapping, and
	/// m_Tap holds the plate index pressed in this gesture, or -1 once the list has moved.
	/// </summary>
	private bool			m_Push;
	private bool			m_AutoMove;
	private int				m_Tap;	
	
	private MenuCtrl		m_MenuCtrl;
	private SpriteManager	spriteManager;
    private UserData		m_ud;
    /// <summary>
    /// Blink phase kept in 0..180 and turned into highlight alpha by ActiveBlink.
    /// </summary>
    private float			m_Blink;
    private float			m_BlinkSpeed = 6.0f;

	/// <summary>
	/// Only caches references and allocates arrays; no sprites exist until PageStart.
	/// </summary>
	void Start() {
		spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
		m_ud = UserData.Instance;

		m_MenuButton = new UIButton[BTN_MAX];

		// One slot per quest ID, filled on demand by SetItemList, so the list has room for every
		// quest at once.
		m_Quest = new MenuQuestList[GameQuest.QUEST_MAX];
		m_ListPos = m_ListPosDef;
		
		m_Phase = ePhase.eOrder;
		m_Select = 0;
	}
    
	/// <summary>
	/// Creates every sprite of the page and needs spriteManager and m_MenuButton from Start. Scroll
	/// bar pieces start transparent; SetItemList shows them only when more than two quests are
	/// listed.
	/// </summary>
	public void PageStart() {
		// 追跡バー
		m_ScrollBar = new Sprite[3];
		m_ScrollBar[0]	= spriteManager.AddSpriteBB(gameObject, 16, 16, (int)m_BarUV[0].x,(int)m_BarUV[0].y, 16, 16, false);		// 上部
		m_ScrollBar[0].clientTransform.position = new Vector3(250, 44, 0);
		m_ScrollBar[0].Transform();

		m_ScrollBar[1]	= spriteManager.AddSpriteBB(gameObject, 16, 128, (int)m_BarUV[1].x,(int)m_BarUV[1].y, 16, 2, false);	// 中部
		m_ScrollBar[1].clientTransform.position = new Vector3(250, LIST_Y, 0);
		m_ScrollBar[1].Transform();

		m_ScrollBar[2]	= spriteManager.AddSpriteBB(gameObject, 16, 16, (int)m_BarUV[2].x,(int)m_BarUV[2].y, 16, 16, false);	// 下部
		m_ScrollBar[2].clientTransform.position = new Vector3(250, -100, 0);
		m_ScrollBar[2].Transform();

		for (int i=0; i<3; i++) {
			m_ScrollBar[i].alpha = 0;
		}
		
	    // 追跡バーポインタ
		m_ScrollPointer = new UIButton(spriteManager, gameObject, 14, 28, 482,LIST_SIZE);
		m_ScrollPointer.RectExp(32, 48);
		// The pointer starts at y 38, the top of its 38..-94 track, matching a list scrolled to
		// the origin.
		m_ScrollPointer.position = new Vector3(250, 44 - 6, 0);
		m_ScrollPointer.ActiveUV(482, 108);
		m_ScrollPointer.alpha = 0;
		
		// メニューの選択ボタン"受注中"と"達成済"
		m_MenuButton[0] = new UIButton(spriteManager, gameObject, 80, 32, 128, 336);
		m_MenuButton[0].position = new Vector3(-170, 36, 0);
		m_MenuButton[0].ActiveUV(208, 336);
		
		m_MenuButton[1] = new UIButton(spriteManager, gameObject, 80, 32, 128, 368);
		m_MenuButton[1].position = new Vector3(-170, 36-40, 0);
		m_MenuButton[1].ActiveUV(208, 368);

		// 現在のメニュー
		m_MenuActive = spriteManager.AddSpriteBB(gameObject, 80, 32, 288, 350, 80, 32, false);
		m_MenuActive.clientTransform.position = new Vector3(-170, 36, 0);	// アクティブボタンの初期値
		m_MenuActive.Transform();
		
		// The list is filled before layout because SetItemPosition reads m_ListMax; the highlight
		// is then drawn in front of the new plates.
		SetItemList();
		SetItemPosition();
		spriteManager.MoveToFront(m_MenuActive);
		
		m_Push = false;
		m_AutoMove = false;
		m_Tap = -1;
	}
	
	/// <summary>
	/// Undoes PageStart. Quest slots are set to null so the next SetItemList creates fresh ones
	/// from the prefab.
	/// </summary>
	public void PageClear() {
		for (int i=0; i<GameQuest.QUEST_MAX; i++) {
			if (m_Quest[i] != null) {
				m_Quest[i].Remove();
				m_Quest[i] = null;
			}
		}
		
		for (int i=0; i<3; i++) {
			spriteManager.RemoveSprite(m_ScrollBar[i]);
		}
		
		m_ScrollPointer.Remove();
		
		for (int i=0; i<BTN_MAX; i++) {
			m_MenuButton[i].Remove();
		}
		
		spriteManager.RemoveSprite(m_MenuActive);
	}
	
	public void Controller() {
        switch(m_Phase) {
        case ePhase.eOrder:
        	MenuController();
        	break;
        case ePhase.eComplete:
        	MenuController();
        	break;
        case ePhase.eEnd:
        	break;
        }
        
        ActiveBlink();
    }

    /// <summary>
    /// Tabs are checked first. The active tab is skipped, so tapping it again does nothing.
    /// Releasing on the other tab moves the highlight to y 36 for tab 0 or -4 for tab 1, rebuilds
    /// the list and returns, so plate input is not handled on the frame the list changes.
    /// </summary>
    public void MenuController() {
		GameSound sound = GameSound.Instance;
		
		for (int i=0; i<BTN_MAX; i++) {
			// メニュー
			UITouch.Status status = UITouch.Check(m_MenuButton[i].rect);
			if (i == m_Select) { continue;}
			
			if (status == UITouch.Status.eDown) {
				m_MenuButton[i].Down();
			} else {
				if (m_MenuButton[i].push && status == UITouch.Status.eUp) {
					m_MenuActive.clientTransform.position = new Vector3(-170, (36 - i*40), 0);
					m_MenuActive.Transform();
					
					m_Select = i;
					SetItemList();
					SetItemPosition();
					m_MenuButton[i].Up();
					sound.NoteOnDecide();
					return;
				} else if (m_MenuButton[i].push && status == UITouch.Status.eOut) {
					m_MenuButton[i].Up();
				}
			}
		}
		
		SlotController();
	}
	
	public void SlotController() {
		GameSound sound = GameSound.Instance;
		
		UITouch.Status status;
		for (int i=0; i<m_ListMax; i++) {
			status = UITouch.Check(m_Quest[i].rect);
			
			// Hidden plates ignore presses. Dragging or releasing after a drag resets m_Tap, so
			// the decide sound plays only when a plate is released while m_Tap is still set.
			if (!(m_Quest[i].hidden) && status == UITouch.Status.eDown) {
				m_Quest[i].Down();
				m_AutoMove = false;
				m_Push = true;
				m_Tap = i;
			} else if (m_Quest[i].push && status == UITouch.Status.eUp) {
				if (m_Tap >= 0) {
					m_Quest[i].Up();
					m_Tap = -1;
					sound.NoteOnDecide();
				} else {
					m_Quest[i].Up();
					m_Tap = -1;
				}
			} else if (m_Quest[i].push && status == UITouch.Status.eOut) {
				m_Quest[i].Up();
				m_Tap = -1;
			}
		}

		Vector2 deltaPos = GameScreen.VecScreenToUI(new Vector2(UITouch.m_DeltaPos.x, UITouch.m_DeltaPos.y));
		
		// On release after a drag, the last drag delta becomes the inertia speed, clamped to ±80.
		if (m_Push && UITouch.m_TouchEnd) {
			m_DeltaY = deltaPos.y;
			m_AutoMove = true;
			m_DeltaY = m_DeltaY > 80 ? 80: m_DeltaY;
			m_DeltaY = m_DeltaY <-80 ?-80: m_DeltaY;
			m_Push = false;
			m_Tap = -1;
		}
		
		if (m_Push && UITouch.m_TouchMove) {
			m_DeltaY = deltaPos.y;
			m_ListPos += new Vector3(0, m_DeltaY, 0);
			SetItemPosition();
			m_Tap = -1;
		}

		// Inertia shrinks by half the frame delta each frame until it reaches zero.
		if (m_AutoMove) {
			if (m_DeltaY>0) {
				m_DeltaY -= Frame.delta/2;
				if (m_DeltaY<0) {
					m_DeltaY = 0;
				}
			} else if (m_DeltaY<0) {
				m_DeltaY += Frame.delta/2;
				if (m_DeltaY>0) {
					m_DeltaY = 0;
				}
			}
			
			// Once slow, the list steps one unit per frame toward a row boundary; a step of 1
			// stays under 2, so this repeats each frame. With p the offset from the origin and
			// offset = p % 80, 25 and above moves on, below moves back: p 130 gives 50 and climbs
			// to 160, p 100 gives 20 and drops to 80, and 0 stops.
			if (Mathf.Abs(m_DeltaY) < 2.0f) {
				int p = (int)(m_ListPos.y - m_ListPosDef.y);
				int offset = p%LIST_SIZE;
				if (offset >= LIST_SIZE/2-15) {
					m_DeltaY = 1;
				} else if (offset > 0 && offset < LIST_SIZE/2-15) {
					m_DeltaY = -1;
				} else {
					m_DeltaY = 0;
					m_AutoMove = false;
				}
			}
			
			m_ListPos += new Vector3(0, m_DeltaY, 0);
			SetItemPosition();
		}

		// 追跡バーポイントだけタッチされている場合
		if (m_ListMax > 2) {
			status = UITouch.Check(m_ScrollPointer.rect);
			if (  status == UITouch.Status.eDown) {
				m_ScrollPointer.Down();
			} else if (m_ScrollPointer.push && status == UITouch.Status.eUp) {
				m_ScrollPointer.Up();
				m_AutoMove = true;
			} else if (m_ScrollPointer.push && status == UITouch.Status.eOut) {
				m_ScrollPointer.Up();
				m_AutoMove = true;
			}
			
			// The pointer follows the drag within its track and the list position is derived from
			// it, the inverse of ScrollPointerPosition. With 5 plates and the pointer at -28,
			// halfway down the 132-unit track, t = 0.5 * 3 * 80 = 120, so m_ListPos.y = 132.
			if (m_ScrollPointer.push && UITouch.m_TouchMove ) {
				// 座標の指定
				float sTop = 38;
				float sBtm = -94;
				m_ScrollPointer.position += new Vector3(0, deltaPos.y, 0);
				if (m_ScrollPointer.position.y > sTop) {
					m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, sTop, m_ScrollPointer.position.z);
				} else if (m_ScrollPointer.position.y < sBtm) {
					m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, sBtm, m_ScrollPointer.position.z);
				}
				
                // リストの指定
				float t  = (sTop - m_ScrollPointer.position.y) / (sTop-sBtm) * (m_ListMax - 2) * LIST_SIZE;
				m_ListPos.y = t + m_ListPosDef.y;
                SetItemPosition();
			}
			
		} else {
			m_ScrollPointer.alpha = 0;
			for (int i=0; i<3; i++) {
				m_ScrollBar[i].alpha = 0;
			}
		}
	}
	
	/// <summary>
	/// m_Blink wraps at 180, so alpha = sin(m_Blink/180*π) rises from 0 to 1 at 90 and falls back
	/// to 0, one pulse per 180 units.
	/// </summary>
	private void ActiveBlink() {
		m_Blink += Frame.delta * m_BlinkSpeed;
		m_Blink = (m_Blink>180) ? m_Blink-180 : m_Blink;
		
		m_MenuActive.alpha = Mathf.Sin(m_Blink/180*Mathf.PI);
	}
    
    /// <summary>
    /// Rebuilds the list for the selected tab. Slots are reused in order, and a missing slot at the
    /// current index is created from the quest prefab under /MenuUI. Matching quests fill slots 0,
    /// 1, 2 in quest ID order, and m_ListMax becomes their count.
    /// </summary>
    private void SetItemList() {
        int num = 0;
        GameObject go = GameObject.Find("/MenuUI");

        for (int i=0; i<GameQuest.QUEST_MAX; i++) {
            if (m_Quest[num] == null) {
                Transform item = (Transform)Instantiate(m_MenuCtrl.m_QuestPrefab, Vector3.zero, Quaternion.identity);
                item.transform.parent = go.transform;
                m_Quest[num] = new MenuQuestList(spriteManager, base.gameObject, item);
            }

            GameQuest.QuestInfo info = GameQuest.GetQuestInfo((GameQuest.eID)i);
            if (m_Select == 0) {
                // Accepted, unfinished quests get their explanation plus a remaining-count line
                // taken from the first active quest work with the same ID.
                if (m_ud.m_QuestData.GetAccept((GameQuest.eID)i) == true && m_ud.m_QuestData.GetComplete((GameQuest.eID)i) == false) {
                    
                    string desc = info.GetExplanation();
                    desc += "\n\n";
                     
                    QuestData quest = UserData.Instance.GetQuestData();
                    for (int j=quest.Begin(); !quest.IsEnded(j); j=quest.Next(j)) {
                        QuestData.ActiveQuestWork work = quest.Get(j);
                        if ((int)work.m_QuestID != (int)i) {continue;}
                        
                        desc += "----------------- ";
                        // Enemy quests show the stored remaining count; the others show the
                        // required count minus the items held, floored at 0, so 5 needed and 3
                        // held shows 2.
                        if (info.m_Type == GameQuest.eType.eBeatEnemy__Item || info.m_Type == GameQuest.eType.eBeatEnemy__Money) {
                            desc += GameMessage.Get(GameMessage.eID.eMsgTheRest) + work.m_IParam[1] + GameMessage.Get(GameMessage.eID.eNameOfMeasureBody);
                        } else {
                            int no = work.m_IParam[1] - UserData.Instance.GetItemData().GetItemCount((GameItem.eID)work.m_IParam[0]);
                            if (no < 0) {no = 0;}
                            desc += GameMessage.Get(GameMessage.eID.eMsgTheRest) + no + GameMessage.Get(GameMessage.eID.eNameOfMeasure);
                        }
                        desc += " -----------------";
                        
                        break;
                    }
                    
                    Debug.Log(desc);
                    m_Quest[num].SetGUIText(i, info.GetName(), desc, false);
                    num++;
                }
            } else {
            	// Completed quests show the explanation only, plus the completion stamp.
            	if (m_ud.m_QuestData.GetComplete((GameQuest.eID)i) == true) {
            		string desc = info.GetExplanation();
    				
                    m_Quest[num].SetGUIText(i, info.GetName(), desc, true);
                    num++;
            	}
            }
        }

        m_ListMax = num;

        // Slots left over from a longer previous list are hidden and made transparent.
        for (int i=m_ListMax; i<GameQuest.QUEST_MAX; i++) {
            if (m_Quest[i] != null) {
                m_Quest[i].hidden = true;
                m_Quest[i].alpha = 0;
            }
        }

        // The bar is only shown here; hiding it for short lists happens each frame in
        // SlotController.
        if (m_ListMax > 2) {
            m_ScrollPointer.alpha = 1;
            for (int i=0; i<3; i++) {
                m_ScrollBar[i].alpha = 1;
            }
        }

        // m_ListPos is not reset on a tab change, so auto-move lets the snap logic settle the new
        // list on a row.
        m_AutoMove = true;
    }

    /// <summary>
    /// Resets the count and hides the scroll bar and pointer.
    /// </summary>
    private void ListClear() {
        m_ListMax = 0;

        for (int i=0; i<m_ListMax; i++) {
            if (m_Quest[i] != null) {
                m_Quest[i].hidden = true;
            }
        }

        m_ScrollPointer.alpha = 0;
        for (int i=0; i<3; i++) {
            m_ScrollBar[i].alpha = 0;
        }
    }

    /// <summary>
    /// Clamps m_ListPos to its range, places each plate from it, then syncs the pointer. Two plates
    /// or fewer fit without scrolling, so the position returns to the origin.
    /// </summary>
    private void SetItemPosition() {
	    if (m_ListMax <= 2) {
    		m_ListPos = m_ListPosDef;
    	} else if (m_ListPos.y < m_ListPosDef.y) {
    		m_ListPos.y = m_ListPosDef.y;
    	} else if (m_ListPos.y > m_ListPosDef.y + (m_ListMax - 2) * LIST_SIZE) {
    		m_ListPos.y = m_ListPosDef.y + (m_ListMax - 2) * LIST_SIZE;
    	}

    	for (int i=0; i<m_ListMax; i++) {
            float y = m_ListPos.y - i * LIST_SIZE;      // リストの要素を上に積んで表示。
            // With m_ListPos.y at 12, plate 0 is at 12, plate 1 at -68 and plate 2 at -148, 60
            // past LIST_BOTTOM and hidden. A plate at y 37 is 5 past LIST_TOP and gets alpha 0.5.
            if (y > LIST_TOP) {
                float w = y - LIST_TOP;
                if (w > 10.0f) {
                    m_Quest[i].alpha = 0;
                    m_Quest[i].hidden = true;
                } else {
                    m_Quest[i].hidden = false;
                    m_Quest[i].alpha = 1-w/10.0f;
                }
            } else if (y < LIST_BOTTOM) {
                float w = LIST_BOTTOM - y;
                if (w > 10.0f) {
                    m_Quest[i].alpha = 0;
                    m_Quest[i].hidden = true;
                } else {
                    m_Quest[i].hidden = false;
                    m_Quest[i].alpha = 1-w/10.0f;
                }
            } else {
                m_Quest[i].hidden = false;
                m_Quest[i].alpha = 1.0f;
            }

            // Hidden plates keep their old position, so their touch rect is not updated.
            if (!(m_Quest[i].hidden)) {
                m_Quest[i].position = new Vector3(m_ListPos.x, y, m_ListPos.z);
            }
        }
        
        ScrollPointerPosition();
    }
    
    /// <summary>
    /// Maps the scroll range 0..(m_ListMax-2)*80 linearly onto the pointer track from 38 down to
    /// -94; fully scrolled puts the pointer at -94.
    /// </summary>
    private void ScrollPointerPosition() {
    	if (m_ListMax <= 2) {
    		return;
    	}
    	// 絶対座標の指定
		float sTop = 38;
		float sBtm = -94;
		float t = (m_ListPos.y - m_ListPosDef.y) / ((m_ListMax - 2) * LIST_SIZE) * (sTop-sBtm);
		m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, sTop - t, m_ScrollPointer.position.z);
    }
}
