/*
 * Vector and digit utilities that take vectors by ref; the Normalize overloads change their
 * argument in place, while the others only read it.
 */
using UnityEngine;

/**
 * 計算関数
 * ベクトルは ref で受け取る（コピーを減らすため）
 */
public static class MathFunc
{
	// 数値の桁数と各桁（digits[0] が一の位）
	public static void CalcDigits( int value, out int digitCnt, ref int[] digits )
	{
		value = Mathf.Abs( value );
		digitCnt = 1;
		for( int v = value / 10; v > 0; v /= 10 ) {
			digitCnt++;
		}
		if( digits == null || digits.Length < digitCnt ) {
			digits = new int[digitCnt];
		}
		// Every entry of digits is filled, so spare high entries become zero; e.g. 305 into a
		// 5-long array gives digitCnt 3 and {5,0,3,0,0}, and 0 gives digitCnt 1.
		for( int i = 0; i < digits.Length; i++ ) {
			digits[i] = value % 10;
			value /= 10;
		}
	}

	public static float Magnitude( ref Vector2 v ) { return Mathf.Sqrt( v.x * v.x + v.y * v.y ); }
	public static float Magnitude( ref Vector3 v ) { return Mathf.Sqrt( v.x * v.x + v.y * v.y + v.z * v.z ); }

	public static float SqMagnitude( ref Vector2 v ) { return v.x * v.x + v.y * v.y; }
	public static float SqMagnitude( ref Vector3 v ) { return v.x * v.x + v.y * v.y + v.z * v.z; }

	// v を正規化して返す（長さ 0 ならそのまま）
	public static Vector2 Normalize( ref Vector2 v )
	{
		float mag = Magnitude( ref v );
		// Near-zero vectors are left unscaled rather than divided by a tiny magnitude.
		if( mag > 1E-05f ) {
			v /= mag;
		}
		return v;
	}
	public static Vector3 Normalize( ref Vector3 v )
	{
		float mag = Magnitude( ref v );
		if( mag > 1E-05f ) {
			v /= mag;
		}
		return v;
	}

	public static float Dot( ref Vector2 a, ref Vector2 b ) { return a.x * b.x + a.y * b.y; }
	public static float Dot( ref Vector3 a, ref Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }

	public static float Distance( ref Vector2 a, ref Vector2 b ) { Vector2 d = a - b; return Magnitude( ref d ); }
	public static float Distance( ref Vector3 a, ref Vector3 b ) { Vector3 d = a - b; return Magnitude( ref d ); }

	// t は 0～1 に収める
	public static Vector2 Lerp( ref Vector2 a, ref Vector2 b, float t )
	{
		// Clamping makes any t outside 0 to 1 return the nearer endpoint.
		t = Mathf.Clamp01( t );
		return new Vector2( a.x + ( b.x - a.x ) * t, a.y + ( b.y - a.y ) * t );
	}
	public static Vector3 Lerp( ref Vector3 a, ref Vector3 b, float t )
	{
		t = Mathf.Clamp01( t );
		return new Vector3( a.x + ( b.x - a.x ) * t, a.y + ( b.y - a.y ) * t, a.z + ( b.z - a.z ) * t );
	}

	// 2 ベクトルのなす角（度, 0～180）
	public static float AngleDeg( ref Vector2 a, ref Vector2 b )
	{
		// Copies keep the caller's vectors unchanged; a zero vector stays zero, its dot product is
		// 0, and the result is 90.
		Vector2 na = a, nb = b;
		Normalize( ref na );
		Normalize( ref nb );
		return AngleDegFast( ref na, ref nb );
	}
	public static float AngleDeg( ref Vector3 a, ref Vector3 b )
	{
		Vector3 na = a, nb = b;
		Normalize( ref na );
		Normalize( ref nb );
		return AngleDegFast( ref na, ref nb );
	}

	// 正規化済みの 2 ベクトルのなす角（度, 0～180）
	public static float AngleDegFast( ref Vector2 a, ref Vector2 b )
	{
		// Clamping keeps rounding just past ±1 from making Acos return NaN.
		return Mathf.Acos( Mathf.Clamp( Dot( ref a, ref b ), -1f, 1f ) ) * Mathf.Rad2Deg;
	}
	public static float AngleDegFast( ref Vector3 a, ref Vector3 b )
	{
		return Mathf.Acos( Mathf.Clamp( Dot( ref a, ref b ), -1f, 1f ) ) * Mathf.Rad2Deg;
	}

	// XZ 平面上での向き（度, Z+ が 0, X+ が 90, -180～180）
	public static float AngleDegY( ref Vector3 v )
	{
		// Atan2(x, z) puts 0 on +Z; e.g. (1,0,0) gives 90, (-1,0,0) gives -90 and (0,0,-1) gives
		// 180.
		return Mathf.Atan2( v.x, v.z ) * Mathf.Rad2Deg;
	}
}
