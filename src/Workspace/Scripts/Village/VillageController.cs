/*
 * Waits for the bar screen to set m_Comp, then calls VillageMain.BaseBack once and destroys its
 * own object tree.
 */
using UnityEngine;

public class VillageController : MonoBehaviour
{
	public bool m_Comp;

	public bool m_IsDestroy;

	private VillageMain m_Main;

	// Use this for initialization
	void Start()
	{
		m_Main = GameObject.Find("/Village/VillageCtrl").GetComponent<VillageMain>();
	}

	void LateUpdate()
	{
		if (m_IsDestroy)
		{
			return;
		}
		if (m_Comp)
		{
			m_Main.BaseBack();
			Helper.DestroyAll(base.gameObject);
			// This guard stops the teardown from running twice.
			m_IsDestroy = true;
		}
	}

	public VillageMain GetVillageMain()
	{
		return m_Main;
	}
}
