/*
 * Shows a slip floor area's single child mesh according to the field colour times the unlit
 * field-light colour, hiding it at zero alpha and fading it in between.
 */
using UnityEngine;

public class SlipArea : FieldObject
{
  private enum eRenderStep
  {
    eDontRender = 0,
    eAlphaRender = 1,
    eRender = 2,
  }

  private MeshRenderer m_mr;

  private eRenderStep m_RS = eRenderStep.eRender;

  void Awake()
  {
    m_ThisGO = this.gameObject;
  }

	// Use this for initialization
	void Start ()
  {
    m_ID = eID.eSlip;

    m_mr = this.GetComponentInChildren<MeshRenderer>();
    m_RS = eRenderStep.eRender;

    // Render order 1002 is one below PoisonArea's 1003.
    Helper.SetRenderOrder(m_mr, 1002);
  }
	
	// Update is called once per frame
	void Update ()
  {
    GameSystem gs = GameSystem.Instance;
    Field field = gs.GetField();
    if (field != null)
    {
      FieldLight fieldLight = gs.GetFieldLight();
      Color actualColor = field.GetFieldColor() * fieldLight.GetMatrialColorForUnlight();

      if ( actualColor.a <= 0.0f )
      {
        // RenderOFF
        if ( m_RS != eRenderStep.eDontRender )
        {
          Helper.EnableRender(m_mr, false);
          m_RS = eRenderStep.eDontRender;
        }
      }
      else if ( actualColor.a < 1.0f )
      {
        // 半透明描画へ
        if ( m_RS != eRenderStep.eAlphaRender )
        {
          Helper.EnableRender(m_mr, true);
          m_RS = eRenderStep.eAlphaRender;
        }
        // While the area is partly transparent, the full combined colour, alpha included, is
        // applied every frame.
        Helper.SetRenderColor(m_mr, actualColor);
      }
      else
      {
        // 等倍描画へ
        if ( m_RS != eRenderStep.eRender )
        {
          Helper.EnableRender(m_mr, true);
          // Unlike PoisonArea, the fully visible state resets to plain white rather than to the
          // combined colour.
          Helper.SetRenderColor(m_mr, Color.white);
          m_RS = eRenderStep.eAlphaRender;
        }
      }
    }
  }
}
