/*
 * Static helpers used across the game: a debug assertion, random numbers from UnityEngine.Random,
 * bulk renderer and animation changes, recursive destruction, camera-to-world geometry, and
 * raycast picking along a screen line. It also provides AES text encryption whose key and IV are
 * both derived from one constant.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/**
 * 共通の補助関数
 */
public static class Helper
{
	// 返却アイテムデータの暗号鍵
	private const string CRYPT_KEY = "ArkReturnItem";

	//============================================================
	// デバッグ
	//============================================================

	// 条件が成り立たないときエラーを出す
	public static void Break( bool condition, string msg )
	{
		if( !condition ) {
			Debug.LogError( msg );
			// Debug.Break pauses the editor's play mode after the error is logged.
			Debug.Break();
		}
	}

	//============================================================
	// 乱数
	//============================================================

	// 0～1
	public static float GetFRandom()
	{
		return UnityEngine.Random.value;
	}

	// min～max
	public static float GetFRandom( float min, float max )
	{
		return UnityEngine.Random.Range( min, max );
	}

	// 0 以上の整数
	public static int GetIRandom()
	{
		// The int overload of Random.Range excludes its upper bound, so int.MaxValue itself is
		// never returned.
		return UnityEngine.Random.Range( 0, int.MaxValue );
	}

	// min～max（max を含む）
	public static int GetIRandom( int min, int max )
	{
		// Adding one makes max reachable, e.g. (1, 6) yields values from 1 to 6.
		return UnityEngine.Random.Range( min, max + 1 );
	}

	// rate（0～1）の確率で true
	public static bool CalcProbability( float rate )
	{
		// Random.value lies in 0 to 1 inclusive, so a rate of 0 or less is never true and a rate
		// above 1 is always true.
		return UnityEngine.Random.value < rate;
	}

	//============================================================
	// 描画
	//============================================================

	public static void SetRenderOrder( Renderer r, int order )
	{
		if( r != null ) {
			// Renderer.material gives this renderer its own material instance, so the queue change
			// stays on this renderer.
			r.material.renderQueue = order;
		}
	}
	public static void SetRenderOrder( Renderer[] rs, int order )
	{
		if( rs == null ) { return; }
		foreach( Renderer r in rs ) {
			SetRenderOrder( r, order );
		}
	}
	// go とその子の全レンダラー
	public static void SetRenderOrder( GameObject go, int order )
	{
		// Passing true includes inactive children.
		SetRenderOrder( go.GetComponentsInChildren<Renderer>( true ), order );
	}

	public static void EnableRender( Renderer r, bool enable )
	{
		if( r != null ) {
			r.enabled = enable;
		}
	}
	public static void EnableRender( Renderer[] rs, bool enable )
	{
		if( rs == null ) { return; }
		foreach( Renderer r in rs ) {
			EnableRender( r, enable );
		}
	}

	public static void SetRenderColor( Renderer r, Color color )
	{
		if( r != null ) {
			r.material.color = color;
		}
	}
	public static void SetRenderColor( Renderer[] rs, Color color )
	{
		if( rs == null ) { return; }
		foreach( Renderer r in rs ) {
			SetRenderColor( r, color );
		}
	}

	public static void SetTextureOffset( Renderer[] rs, Vector2 offset )
	{
		if( rs == null ) { return; }
		foreach( Renderer r in rs ) {
			if( r != null ) {
				r.material.mainTextureOffset = offset;
			}
		}
	}

	//============================================================
	// アニメーション
	//============================================================

	// 一時停止（Animation を止めると時間が進まない）
	public static void PauseAnimation( Animation anim, bool pause )
	{
		anim.enabled = !pause;
	}

	// blendFrame フレームかけて name に切り替える
	public static void InterpolateAnimation( Animation anim, string name, float blendFrame )
	{
		anim.CrossFade( name, Frame.FrameToSecond( blendFrame ) );
	}

	//============================================================
	// オブジェクト
	//============================================================

	// go を子ごと破棄する
	public static void DestroyAll( GameObject go )
	{
		if( go == null ) { return; }
		foreach( Transform child in go.transform ) {
			// Children are destroyed before their parent; Destroy is deferred to the end of the
			// frame, so the loop over go.transform is not disturbed.
			DestroyAll( child.gameObject );
		}
		UnityEngine.Object.Destroy( go );
	}

	// インスペクタの空文字列は null にする
	public static string CheckAvailableString( string str )
	{
		// Whitespace-only strings also count as empty; any other string comes back untrimmed.
		if( str == null || str.Trim().Length == 0 ) {
			return null;
		}
		return str;
	}

	//============================================================
	// 位置・当たり判定
	//============================================================

	// カメラ前方 distance の位置と、そこでの画面の幅・高さ（ワールド単位）
	public static void CalculateWorldPosOfScreen( out Vector3 pos, out float width, out float height, Camera cam, Transform camTransform, float distance )
	{
		pos = camTransform.position + camTransform.forward * distance;
		if( cam.orthographic ) {
			height = cam.orthographicSize * 2f;
		} else {
			// Perspective height grows with distance, e.g. fieldOfView 60 at distance 10 gives
			// about 11.55, and with aspect 16:9 a width of about 20.5; the orthographic branch
			// ignores distance.
			height = 2f * distance * Mathf.Tan( cam.fieldOfView * 0.5f * Mathf.Deg2Rad );
		}
		width = height * cam.aspect;
	}

	// 画面上の 2 点を結ぶ線に沿ってレイをばらまき、layerMask のコライダーに当たった点のうちカメラに一番近いものを返す
	// precision はレイの間隔（度）
	public static bool CollisionDetectionByScreenRayScattering( out Vector3 hitPos, Vector3 camPos, Ray from, Ray to, float precision, int layerMask )
	{
		hitPos = Vector3.zero;
		float angle = Vector3.Angle( from.direction, to.direction );
		// One step per precision degrees, at least one, with precision floored at 0.01 so the
		// division never divides by zero; e.g. 10 degrees at precision 3 gives num 4.
		int num = Mathf.Max( 1, Mathf.CeilToInt( angle / Mathf.Max( precision, 0.01f ) ) );
		float nearest = Mathf.Infinity;
		bool isHit = false;
		// The loop is inclusive, so num + 1 rays are cast, including both end rays at t = 0 and t
		// = 1.
		for( int i = 0; i <= num; i++ ) {
			float t = (float)i / num;
			// The lerped direction is shorter than unit length midway between the ends; Ray
			// normalizes it.
			Ray ray = new Ray( Vector3.Lerp( from.origin, to.origin, t ), Vector3.Lerp( from.direction, to.direction, t ) );
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, Mathf.Infinity, layerMask ) ) {
				// Squared distance is enough to pick the nearest hit.
				float dist = ( hit.point - camPos ).sqrMagnitude;
				if( dist < nearest ) {
					nearest = dist;
					hitPos = hit.point;
					isHit = true;
				}
			}
		}
		return isHit;
	}

	// スクリーン座標 from～to で判定する
	public static bool CollisionDetectionByScreenRayScattering( out Vector3 hitPos, Camera cam, Vector3 camPos, Vector3 from, Vector3 to, float precision, int layerMask )
	{
		return CollisionDetectionByScreenRayScattering( out hitPos, camPos, cam.ScreenPointToRay( from ), cam.ScreenPointToRay( to ), precision, layerMask );
	}

	// pos を上下に貫くレイで layerMask のフィールドオブジェクトを調べる
	public static bool CheckFieldTouch( out RaycastHit[] hits, Vector3 pos, int layerMask )
	{
		const float HEIGHT = 100f;
		// The ray starts 100 units above pos and runs 200 units down, so only objects within 100
		// units vertically of pos are found.
		hits = Physics.RaycastAll( new Ray( pos + Vector3.up * HEIGHT, Vector3.down ), HEIGHT * 2f, layerMask );
		return hits.Length > 0;
	}

	//============================================================
	// 暗号化（返却アイテムデータ）
	//============================================================

	// UTF-8 の文字列を AES で暗号化し Base64 で返す
	public static string Encrypt( string text )
	{
		using( Aes aes = CreateAes() ) {
			byte[] src = Encoding.UTF8.GetBytes( text );
			return Convert.ToBase64String( aes.CreateEncryptor().TransformFinalBlock( src, 0, src.Length ) );
		}
	}

	// Encrypt の逆。読めないデータなら空文字列
	public static string Decrypt( string text )
	{
		try {
			using( Aes aes = CreateAes() ) {
				// Trim strips whitespace or line breaks around the stored Base64 before decoding.
				byte[] src = Convert.FromBase64String( text.Trim() );
				return Encoding.UTF8.GetString( aes.CreateDecryptor().TransformFinalBlock( src, 0, src.Length ) );
			}
		} catch( FormatException ) {
			return string.Empty;
		} catch( CryptographicException ) {
			return string.Empty;
		}
	}

	private static Aes CreateAes()
	{
		Aes aes = Aes.Create();
		// SHA-256 yields 32 bytes, an AES-256 key, and the MD5 of that hash gives the 16-byte IV,
		// so every call builds the same key and IV and Decrypt can reverse Encrypt.
		byte[] hash = SHA256.HashData( Encoding.UTF8.GetBytes( CRYPT_KEY ) );
		aes.Key = hash;
		aes.IV = MD5.HashData( hash );
		return aes;
	}
}
