/*
 * Debug script that loads an extra scene on start and, each frame, logs the capsule collider of
 * the "robot" object and checks whether the mouse's movement since the previous frame crosses the
 * enemy collision layer.
 */
using UnityEngine;

public class RayCastTest : MonoBehaviour {
  Vector3	m_Old = new Vector3();

  void Start(){
    Application.LoadLevelAdditive("additive_load_test");

    m_Old	= Input.mousePosition;
  }

  void Update () {
    Vector3 cur = new Vector3();

    GameObject mcam = GameObject.Find("Main Camera");
    GameObject g = GameObject.Find("robot");
    if(g != null){
      CapsuleCollider cc = g.GetComponent<CapsuleCollider>();
      if(cc != null){
        Debug.Log(cc.ToString());
        Debug.Log(cc.height + " " + cc.radius + " " + cc.transform.position.x + " "
                   + cc.transform.position.y + " " + cc.transform.position.z);
      }
    }

    cur = Input.mousePosition;

    Vector3	out_pos;
    // The ray sweep runs from the previous frame's mouse position to the current one, so a fast
    // drag still counts as touching anything between them.
    if(Helper.CollisionDetectionByScreenRayScattering(out out_pos, mcam.camera, mcam.transform.position, m_Old, cur, 1.0f, GameLayer.GetMask(GameLayer.eLayerID.eLayer_BattleEnemyCollision))){
      Debug.Log("Hit Hit Hit Hit");
    }

    // Saving the current position here makes it the start of the next frame's sweep.
    m_Old = cur;
  }
}
