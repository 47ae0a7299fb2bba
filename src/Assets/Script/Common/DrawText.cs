/*
 * Wraps one GUIText instance cloned from the prefab held by DrawTextControll under
 * /GameCommon/DrawText. The constructor sets the text, scale, line spacing, active-language font
 * and position. Later calls change that one instance. GameScreen converts screen coordinates to
 * GUIText coordinates. The setters, except SetPosition, return without effect when the text object
 * is null.
 */
using UnityEngine;

public class DrawText {
	private Transform m_TextObject;
	private Transform m_Texttf;
	private Vector3 m_ScreenPos;
	private DrawTextControll m_Dt;

	// コンストラクタ
	public DrawText(Vector3 pos, string str){
		m_Dt = GameObject.Find("/GameCommon/DrawText").GetComponent<DrawTextControll>();
		m_TextObject = m_Dt.NewPrefab();
		m_Texttf = m_TextObject.transform;
		m_TextObject.guiText.text = str;
		m_TextObject.localScale = GameScreen.GetGUITextScale();
		// Line spacing follows the vertical scale at 1.25 times.
		m_TextObject.guiText.lineSpacing = m_TextObject.localScale.y * 1.25f;

		// 言語切り替えを行う時の為に使用中のフォントをセットしとく
		GUIText font = GameMessage.GetActiveLanguageFont();
		if ( font != null ) {
			m_TextObject.guiText.font = font.font;
			// A new Material copy per instance lets SetColor and alpha tint only this text, not
			// every text sharing the font's material.
			m_TextObject.guiText.material = new Material( font.font.material );
		}

		SetPosition(pos);
	}

	// 文字列を設定する
	public void SetString( string str ) {
		if ( m_TextObject == null ) {
			return;
		}
		m_TextObject.guiText.text = str;
	}

	// 位置をセットする
	public void SetPosition(Vector3 pos){
		m_ScreenPos = pos;
		// x and y are truncated to int before conversion, and z passes through. m_ScreenPos keeps
		// the unconverted value for GetPosition.
		m_Texttf.position = new Vector3( GameScreen.GetGUITextX( (int)m_ScreenPos.x ),  GameScreen.GetGUITextY( (int)m_ScreenPos.y ), m_ScreenPos.z );
	}

	// 位置を取得する
	public Vector3 GetPosition(){
		return m_ScreenPos;
	}

	// 表示のオンオフのセット
	public void SetEnabled( bool val ){
		if ( m_TextObject == null ) {
			return;
		}
		m_TextObject.guiText.enabled = val;
	}

	// 表示のオンオフ取得
	public bool GetEnabled(){
		return m_TextObject.guiText.enabled;
	}

	// 描画テキストの削除
	public void Remove() {
		Helper.DestroyAll(m_TextObject.gameObject);
	}

	public void SetAnchor( TextAnchor anchor ) {
		if ( m_TextObject == null ) {
			return;
		}
		m_TextObject.guiText.anchor = anchor;
	}

	public void SetAlign( TextAlignment align ) {
		if ( m_TextObject == null ) {
			return;
		}
		m_TextObject.guiText.alignment = align;
	}

	public void SetColor( Color color ) {
		if ( m_TextObject == null ) {
			return;
		}
		m_TextObject.guiText.material.color = color;
	}

	public float alpha {
		set {
			if ( m_TextObject == null ) {
				return;
			}
			// Changes only alpha and keeps the RGB set by SetColor.
			Color col = m_TextObject.guiText.material.color;
			col.a = value;
			m_TextObject.guiText.material.color = col;
		}
	}
}
