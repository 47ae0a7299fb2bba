/*
 * Converts Unity frame time into counts of 30-per-second game frames; e.g. at 60 fps deltaOrg is
 * 0.5 per rendered frame.
 */
using UnityEngine;

/**
 * ゲーム内のフレーム時間
 * ゲームは GAME_FPS を 1 フレームとして数える。delta はこのフレームで進んだフレーム数
 */
public static class Frame
{
	public const int GAME_FPS = 30;

	// ポーズに関係なく進んだフレーム数
	public static float deltaOrg
	{
		get { return Time.deltaTime * GAME_FPS; }
	}

	// 進んだフレーム数
	// （ポーズ中も進む: システムページはポーズ中にメッセージウィンドウで確認し、タイトルへ戻るときはポーズのまま抜ける）
	public static float delta
	{
		get { return deltaOrg; }
	}

	// 進んだ秒数
	public static float deltaSec
	{
		get { return delta / GAME_FPS; }
	}

	// delta はポーズで止めない（上記）ので、呼び出しを受けるだけ
	public static void Pause( bool pause )
	{
	}

	public static float FrameToSecond( float frame )
	{
		return frame / GAME_FPS;
	}

	public static int SecondToFrame( float sec )
	{
		// Rounds to the nearest whole frame, e.g. 0.1 seconds gives 3.
		return Mathf.RoundToInt( sec * GAME_FPS );
	}
}
