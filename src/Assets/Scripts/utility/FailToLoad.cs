/*
 * Shows an incorrect-data warning with a close button, clears the fader and unpauses; once the
 * window is closed, loads the Title scene.
 */
using UnityEngine;

public class FailToLoad : MonoBehaviour {
  void Start () {
    GameSystem	gameSystem = GameSystem.Instance;
    gameSystem.GetMessageWindow().Open(GameMessage.Get(GameMessage.eID.eWarnIncorrectData), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
    gameSystem.GetFader().Clear();
    gameSystem.PauseOff();
  }
	
  void Update () {
    GameSystem	gameSystem = GameSystem.Instance;
    if(gameSystem.GetMessageWindow().IsOpen == false){
      Application.LoadLevel("Title");
    }
  }
}
