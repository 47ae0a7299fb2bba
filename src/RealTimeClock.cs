using UnityEngine;

// 実時間の時計。SystemObject に付くコンポーネントで、BBwww が通信時に参照する。
public class RealTimeClock : MonoBehaviour
{
}
