/*
 * Shows the game's message list one message at a time, starting at m_StartMsgID. It opens the next
 * message each time the shared message window is closed and logs a finish line once the index
 * passes GetCnt.
 */
using UnityEngine;

public class MessageCheck : MonoBehaviour {

    /// <summary>
    /// Gameメッセージリストのうち確認したいメッセージの先頭
    /// </summary>
    public GameMessage.eID m_StartMsgID;
    /// <summary>
    /// 現在見ているメッセージのIndex
    /// </summary>
    int m_MsgIndex = 0;

    void Start() {
        // 指定したメッセージのIndexを取得
        m_MsgIndex = GameMessage.GetMsgIDToIndex(m_StartMsgID);
    }

    /// <summary>
    /// A message opens only on a frame when the window is closed, so each one waits until the
    /// previous one is dismissed.
    /// </summary>
    void Update () {
        // メッセージの表示が終わっていたら
        if (!GameSystem.Instance.GetMessageWindow().IsOpen) {
            //　もうメッセージがなかったら終了
            if (m_MsgIndex >= GameMessage.GetCnt()) {
                Debug.Log("Finish. Thanks to check message !!");
                return;
            }
            // メッセージを表示
            GameSystem.Instance.GetMessageWindow().Open(GameMessage.GetMsg(m_MsgIndex), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, false);
            // Indexを次に送る
            m_MsgIndex++;
        }
    }
}
