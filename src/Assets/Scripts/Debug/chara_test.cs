/*
 * Plays five animation clips once each in a fixed order when started; Update does nothing.
 */
using UnityEngine;

public class chara_test : MonoBehaviour {
  int	m_id = 0;
  void Start () {
    animation.wrapMode = WrapMode.Once;
    animation.Play("ready01_start01");
    animation.PlayQueued("ready01_start02");
    animation.PlayQueued("ready01_loop");
    animation.PlayQueued("ready01_end01");
    animation.PlayQueued("ready01_end02");
  }
	
  void Update () {
  }
}
