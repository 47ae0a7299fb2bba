/*
 * Clones the assigned prefab at the origin and parents the clone under this object.
 */
using UnityEngine;

public class DrawTextControll : MonoBehaviour {
		
		public Transform m_Prefab;	
		
		public Transform NewPrefab()
		{
				Transform clone =(Transform)Instantiate(m_Prefab, Vector3.zero, Quaternion.identity);		
				clone.transform.parent = gameObject.transform;												
				return clone;
		}
}
