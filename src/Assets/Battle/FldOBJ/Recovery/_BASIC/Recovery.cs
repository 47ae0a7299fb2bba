/*
 * Animates a healing crystal on a pedestal and offers a horizontal overlap test for touching it.
 * Start sorts the child meshes by name into crystal, aura and pedestal and sets their render
 * orders. Update then drives their visibility and colour from the game mode: it hides them in
 * battle and fades them during field/battle transitions. In field and transition modes it also
 * pulses the aura, spins the crystal and scales it by the recovery ratio.
 */
using System;
using UnityEngine;

public class Recovery : MonoBehaviour
{
  private CapsuleCollider m_CapCol;
  private Transform m_ThisTransform;

  private float m_Radius;
  private float m_MatAlpha;
  private bool m_bRenderEnable;

  private Transform m_CrystalTransform;
  private Transform m_AuraTransform;

  private MeshRenderer m_mrCrystal;
  private MeshRenderer m_mrAura;
  private MeshRenderer m_mrPedestal;

  private Color m_AuraColor;

  private float m_AuraBlinkTime;

  // Use this for initialization
  void Start ()
  {
    m_ThisTransform = transform;
    m_CapCol = this.GetComponent<CapsuleCollider>();
    // Only the X scale is applied, so IsTouch uses a circle of this scaled radius.
    m_Radius = m_CapCol.radius * m_ThisTransform.localScale.x;

    m_MatAlpha = 1.0f;
    m_AuraBlinkTime = 0.0f;

    m_bRenderEnable = true;

    MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
    foreach ( MeshRenderer mr in mrs )
    {
      if (mr.gameObject.ToString().Contains("Heal_01"))
      {
        m_mrCrystal = mr;
        m_CrystalTransform = mr.gameObject.transform;

        Helper.SetRenderOrder(mr, 3000);
      }
      else if (mr.gameObject.ToString().Contains("CrystalAura"))
      {
        m_mrAura = mr;
        m_AuraTransform = mr.gameObject.transform;

        m_AuraColor = mr.material.GetColor("_Color");

        Helper.SetRenderOrder(mr, 3001);
      }
      else
      {
        // Any mesh that matches neither name counts as the pedestal; if there are several such
        // meshes, the last one found is kept.
        m_mrPedestal = mr;
        Helper.SetRenderOrder(mr, 1012);
      }
    }
  }

  // Update is called once per frame
  void Update ()
  {
    GameSystem gs = GameSystem.Instance;
    if ( gs.IsPausedGimmick() )
    {
      return;
    }

    Field field = gs.GetField();
    // A missing field or light counts as white, so the transition alpha is then 1.
    Color actualColor = ( field != null ) ? field.GetFieldColor() : Color.white;

    FieldLight fieldLight = gs.GetFieldLight();
    actualColor *= ( fieldLight != null ) ? fieldLight.GetMatrialColorForUnlight() : Color.white;

    // m_AuraBlinkTime stays in [0,1), so the sine term rises from 0 to 1 and falls back, and
    // transVal swings between half and all of the recovery ratio; at t = 0.5 it equals the ratio.
    float transVal = ( Mathf.Sin(m_AuraBlinkTime * Mathf.PI) * 0.5f + 0.5f ) * gs.RecoveryRatio();
    Color auraColorWork = new Color(
      m_AuraColor.r * transVal,
      m_AuraColor.g * transVal,
      m_AuraColor.b * transVal,
      1.0f
      );

    switch ( gs.GetMode() )
    {
    case GameSystem.eMode.eMode_Battle:
      // Battle mode hides all three meshes and returns before the spin and blink steps.
      if ( m_MatAlpha >= 0.0f && m_bRenderEnable )
      {
        Helper.EnableRender(m_mrCrystal, false);
        Helper.EnableRender(m_mrPedestal, false);
        Helper.EnableRender(m_mrAura, false);

        m_MatAlpha = 0.0f;
      }
      return;

    case GameSystem.eMode.eMode_Field:
      // On entering field mode the pedestal and crystal are reset to white once, while the aura
      // gets its pulsing colour every frame.
      if ( m_MatAlpha < 1.0f )
      {
        m_MatAlpha = 1.0f;
        Helper.SetRenderColor(m_mrPedestal, Color.white);
        Helper.SetRenderColor(m_mrCrystal, Color.white);
      }

      Helper.SetRenderColor(m_mrAura, auraColorWork);
      break;

    case GameSystem.eMode.eMode_FieldToBattle:
    case GameSystem.eMode.eMode_BattleToField:
      // During transitions the pedestal fades through its alpha while the crystal and aura darken
      // through RGB; m_bRenderEnable switches the meshes off when alpha reaches zero and back on
      // when it rises again.
      m_MatAlpha = actualColor.a;
      Helper.SetRenderColor(m_mrPedestal, new Color(1.0f, 1.0f, 1.0f, m_MatAlpha));
      Helper.SetRenderColor(m_mrCrystal, new Color(m_MatAlpha, m_MatAlpha, m_MatAlpha, 1.0f));

      auraColorWork.r *= m_MatAlpha;
      auraColorWork.g *= m_MatAlpha;
      auraColorWork.b *= m_MatAlpha;
      Helper.SetRenderColor(m_mrAura, auraColorWork);

      if ( m_MatAlpha <= 0.0f && m_bRenderEnable )
      {
        Helper.EnableRender(m_mrCrystal, false);
        Helper.EnableRender(m_mrPedestal, false);
        Helper.EnableRender(m_mrAura, false);

        m_MatAlpha = 0.0f;
        m_bRenderEnable = false;
      }
      else if ( !m_bRenderEnable )
      {
        Helper.EnableRender(m_mrCrystal, true);
        Helper.EnableRender(m_mrPedestal, true);
        Helper.EnableRender(m_mrAura, true);
        m_bRenderEnable = true;
      }
      break;

    default:
      return;
    }

    // The crystal spins 3 degrees per frame, and its size follows the recovery ratio.
    m_CrystalTransform.Rotate(Vector3.up * 3.0f);
    m_CrystalTransform.localScale = Vector3.one * gs.RecoveryRatio();

    m_AuraTransform.LookAt(gs.GetFieldCamera().GetTransform().position);
    // After facing the camera, the aura is tipped 90 degrees about its X axis and then moved onto
    // the crystal.
    m_AuraTransform.Rotate(Vector3.right * 90.0f);
    m_AuraTransform.position = m_CrystalTransform.position;

    // The blink phase advances by 0.03 per unit of Frame.delta and wraps at 1, giving one full
    // pulse every 33.3 units.
    m_AuraBlinkTime += 0.03f * Frame.delta;
    if ( m_AuraBlinkTime >= 1.0f )
      m_AuraBlinkTime -= 1.0f;
  }

  /// <summary>
  /// Tests a circle of radius rad at pos against this object's radius in the XZ plane, ignoring
  /// height; for example, radii 1 and 0.5 touch when the horizontal distance is at most 1.5.
  /// Comparing squared distances avoids a square root.
  /// </summary>
  public bool IsTouch(Vector3 pos, float rad)
  {
    Vector3 subPos = pos - m_ThisTransform.position;
    subPos.y = 0.0f;

    float rad_sum = m_Radius + rad;

    return ( subPos.sqrMagnitude <= rad_sum * rad_sum );
  }
}
