/*
 * Sets this camera's orthographic size to GameScreen.Size when the component starts.
 */
using UnityEngine;

public class UICamera : MonoBehaviour {
	
  void Start() {
    camera.orthographicSize = GameScreen.Size;
  }
}
