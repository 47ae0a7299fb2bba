/*
 * Draws the player's nickname into a 256 by 16 texture through BBUnityPlugin and shows it on a
 * GUITexture child, placed in pixels relative to the screen center. Every public call goes through
 * Load, which redraws only when the nickname changed or no texture exists yet.
 */
using UnityEngine;

//-------------------------------------------------------------------------------------
/// ニックネーム画像
/// GREEのニックネームを端末プラグイン(BBUnityPlugin)でテクスチャに描き、画面上に表示する。
//-------------------------------------------------------------------------------------
public class NicknameTexture : MonoBehaviour
{
	// 名前画像のテクスチャサイズ（高さ16ピクセル）
	const int TEX_WIDTH = 256;
	const int TEX_HEIGHT = 16;

	string		m_Name;			// 描いた名前
	int			m_Width;		// 名前の幅（ピクセル）
	Texture2D	m_Texture;		// 名前画像
	GUITexture	m_Plate;		// 名前画像を貼る板

	//-------------------------------------------------------------------------------------
	/// 名前画像を作る（ニックネームが変わった時だけ描き直す）
	//-------------------------------------------------------------------------------------
	void Load()
	{
		// With no BBGreeObject the name is null, and that null is passed on to the plugin.
		string name = (BBGreeObject.Instance != null) ? BBGreeObject.Instance.GetNickname() : null;
		if( m_Texture != null && name == m_Name ){
			return;
		}
		m_Name = name;
		BBUnityPlugin.Create();
		m_Width = BBUnityPlugin.Instance.GetNameWidth(m_Name);
		if( m_Texture == null ){
			m_Texture = new Texture2D(TEX_WIDTH, TEX_HEIGHT);
		}
		// The plugin draws into the texture by its native ID, so the texture is created once and
		// reused.
		BBUnityPlugin.Instance.GetNameImage(m_Name, m_Texture.GetNativeTextureID());
	}

	//-------------------------------------------------------------------------------------
	/// 名前の幅
	//-------------------------------------------------------------------------------------
	public int GetWidth()
	{
		Load();
		return m_Width;
	}

	//-------------------------------------------------------------------------------------
	/// 名前画像を表示（x, y は画面中心を原点とした左上の座標）
	//-------------------------------------------------------------------------------------
	public void SetNameTexture(int x, int y)
	{
		Load();
		if( m_Plate == null ){
			GameObject plate = new GameObject("Nickname");
			plate.transform.parent = transform;
			// A GUITexture at viewport (0.5, 0.5) is offset by its pixel inset from the screen
			// center.
			plate.transform.position = new Vector3(0.5f, 0.5f, 0.0f);
			m_Plate = plate.AddComponent<GUITexture>();
		}
		m_Plate.texture = m_Texture;
		// The inset's y is its bottom edge, so the caller's top y is lowered by the texture
		// height; e.g. y = 100 spans 84 to 100 above center.
		m_Plate.pixelInset = new Rect(x, y - TEX_HEIGHT, TEX_WIDTH, TEX_HEIGHT);
		m_Plate.enabled = true;
	}

	//-------------------------------------------------------------------------------------
	/// 名前画像を非表示
	//-------------------------------------------------------------------------------------
	public void RemoveNameTexture()
	{
		if( m_Plate != null ){
			// The plate is only hidden, so the next SetNameTexture shows it again.
			m_Plate.enabled = false;
		}
	}
}
