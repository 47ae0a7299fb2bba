/*
 * Shows a collectable item marker made of two child rings that spin against each other, and
 * decides at start whether it should appear at all. Start hides it for good if the item is already
 * owned, or if its linked quest is not an accepted, unfinished get-item quest in the current
 * labyrinth. Each frame, Update checks ownership again, applies the field colour's alpha to both
 * rings, spins them and turns the marker toward the field camera. Deactivate starts a fade that
 * ends in Done.
 */
using System;
using UnityEngine;

public class ItemSymbol : FieldObject
{
  private enum eRenderStep
  {
    eDontRender = 0,
    eAlphaRender = 1,
    eRender = 2,
  }

  private SphereCollider m_SC;

  private Transform m_ThisTransform;
  private Transform m_L_Transform;
  private Transform m_R_Transform;
  
  private MeshRenderer m_mr_L;
  private MeshRenderer m_mr_R;

  public GameItem.eID m_ItemID = GameItem.eID.eInvalid;
  public GameQuest.eID m_GameQuestID = GameQuest.eID.eInvalid;
  public GameMessage.eID m_AdditionalMsgID = GameMessage.eID.eGetItem;

  private bool m_bActive = true;

  private float m_Alpha = 1.0f;

  private eRenderStep m_RS = eRenderStep.eRender;

  private Color m_ColorL = new Color(1.0f, 1.0f, 1.0f, 0.5f);
  private Color m_ColorR = new Color(1.0f, 1.0f, 1.0f, 0.7f);

  void Awake()
  {
    m_ThisGO = this.gameObject;

    // Children are matched by a substring of their name, so a ring's transform and renderer stay
    // null if no child name contains its string; each ring gets its own base alpha here, which
    // SetRenderColor later scales.
    Transform[] childs = this.GetComponentsInChildren<Transform>();
    foreach (Transform child in childs)
    {
      if (child.gameObject.ToString().Contains("itemLRoll"))
      {
        m_L_Transform = child;

        m_mr_L = (MeshRenderer)child.gameObject.renderer;
        Helper.SetRenderColor(m_mr_L, m_ColorL);
      }
      if (child.gameObject.ToString().Contains("itemRRoll"))
      {
        m_R_Transform = child;

        m_mr_R = (MeshRenderer)child.gameObject.renderer;
        Helper.SetRenderColor(m_mr_R, m_ColorR);
      }
    }
  }

	// Use this for initialization
	void Start ()
  {
    m_ID = eID.eItemSymbol;

    m_ThisTransform = this.transform;

    m_R_Transform.localScale = Vector3.one * 0.8f;

    m_RS = eRenderStep.eRender;

    m_SC = this.GetComponent<SphereCollider>();
    m_bActive = true;
    m_Alpha = 1.0f;

    // Owning the item hides the marker whatever the quest; with no quest ID set and the item not
    // owned, none of the branches below run and the marker stays visible.
    if ( UserData.Instance.GetItemData().CheckItem(m_ItemID) )
    {
      Done();
    }
    else if ( m_GameQuestID != GameQuest.eID.eInvalid )
    {
      GameQuest.QuestInfo questInfo = GameQuest.GetQuestInfo(m_GameQuestID);
      if ( questInfo.m_Type == GameQuest.eType.eGetItem__Item || questInfo.m_Type == GameQuest.eType.eGetItem__Mony )
      {
        GameSystem gs = GameSystem.Instance;

        GameQuest.QuestInfo_GetItem questInfoGetItem = (GameQuest.QuestInfo_GetItem)questInfo;
        GameLabyrinthInfo.eID labyrinthID = questInfoGetItem.m_LabyrinthID;
        if ( labyrinthID == GameLabyrinthInfo.eID.eInvalid )
        {
          labyrinthID = GameLabyrinthInfo.eID.eSolientesVolume;
        }

        // The marker only appears in the quest's labyrinth, and only while the quest is accepted
        // and not yet complete; a quest of any other type hides it.
        if ( labyrinthID != gs.GetLabyrinthID() )
        {
          Done();
        }
        else
        {
          QuestData questData = UserData.Instance.GetQuestData();
          if ( questData.GetComplete(m_GameQuestID) || !questData.GetAccept(m_GameQuestID) )
          {
            Done();
          }
        }
      }
      else
      {
        Done();
      }
    }
  }
	
	// Update is called once per frame
	void Update ()
  {
    GameSystem gs = GameSystem.Instance;
    // Ownership is checked every frame, so getting the item by any route hides the marker, even
    // while gimmicks are paused.
    if ( UserData.Instance.GetItemData().CheckItem(m_ItemID) )
    {
      Done();
      return;
    }

    if ( gs.IsPausedGimmick() )
    {
      return;
    }

    // Once the marker is deactivated and fully faded, nothing more is done for it.
    if ( !m_bActive && m_Alpha <= 0.0f )
    {
      return;
    }

    Field field = gs.GetField();
    if (field != null)
    {
      Color fieldColor = field.GetFieldColor();
      if ( fieldColor.a <= 0.0f )
      {
        // The renderers are switched off once on entering this state; m_RS stops the call from
        // repeating.
        if ( m_RS != eRenderStep.eDontRender )
        {
          Helper.EnableRender(m_mr_R, false);
          Helper.EnableRender(m_mr_L, false);
          m_RS = eRenderStep.eDontRender;
        }
      }
      else if ( fieldColor.a < 1.0f )
      {
        // The colour is rewritten every frame here because the field alpha keeps changing; for
        // example, field alpha 0.5 with m_Alpha 1 passes 0.5 to SetRenderColor.
        if ( m_RS != eRenderStep.eAlphaRender )
        {
          Helper.EnableRender(m_mr_R, true);
          Helper.EnableRender(m_mr_L, true);
          m_RS = eRenderStep.eAlphaRender;
        }
        SetRenderColor(fieldColor.a * m_Alpha);
      }
      else
      {
        if ( m_RS != eRenderStep.eRender )
        {
          Helper.EnableRender(m_mr_R, true);
          Helper.EnableRender(m_mr_L, true);
          SetRenderColor(m_Alpha);
          m_RS = eRenderStep.eAlphaRender;
        }
      }
    }

    if ( gs.IsFieldMode() )
    {
      // Rotation is a fixed angle per frame and is not scaled by Frame.delta: 2 degrees for the
      // left ring and 6 the other way for the right.
      m_L_Transform.Rotate(Vector3.forward * 2.0f);
      m_R_Transform.Rotate(-Vector3.forward * 6.0f);

      m_ThisTransform.LookAt(gs.GetFieldCamera().GetTransform().position);

      if ( !m_bActive )
      {
        // Fading removes half of Frame.delta each frame, so starting from 1.0 the fade ends once
        // Frame.delta has added up to 2, and Done then hides the object.
        m_Alpha -= Frame.delta * 0.5f;
        if ( m_Alpha <= 0.0f )
        {
          Done();
        }
        SetRenderColor(m_Alpha);
      }
    }
  }

  /// <summary>
  /// Builds an unlit tint from the field light and gives each ring its base alpha times the given
  /// alpha; for alpha 0.5 the right ring gets 0.35 and the left gets 0.25.
  /// </summary>
  void SetRenderColor(float alpha)
  {
    FieldLight fieldLight = GameSystem.Instance.GetFieldLight();
    Color baseColorLight = Color.white * fieldLight.GetMatrialColorForUnlight();

    Color tempColor = baseColorLight;
    tempColor.a = m_ColorR.a * alpha;
    Helper.SetRenderColor(m_mr_R, tempColor);

    tempColor.a = m_ColorL.a * alpha;
    Helper.SetRenderColor(m_mr_L, tempColor);
  }

  /// <summary>
  /// Disabling the collider stops further touches at once, while the visible fade runs in Update's
  /// field-mode branch.
  /// </summary>
  public void Deactivate()
  {
    m_SC.enabled = false;
    m_bActive = false;
  }

  public bool IsAcitive()
  {
    return m_bActive;
  }

  public GameItem.eID GetItemID()
  {
    return m_ItemID;
  }

  public GameMessage.eID GetAdditionMsgID()
  {
    return m_AdditionalMsgID;
  }

  /// <summary>
  /// Deactivates the whole GameObject, which stops Update, and also hides both rings.
  /// </summary>
  private void Done()
  {
    m_bActive = false;
    m_ThisGO.active = false;

    Helper.EnableRender(m_mr_L, false);
    Helper.EnableRender(m_mr_R, false);
  }
}
