/*
 * One research lab of the lab screen.
 */
using UnityEngine;

public class LaboData : MonoBehaviour
{
	public int m_iMaterialType;

	public void SetData( float fRate, int iLv ) { }
	public void SetCenterPos( Vector3 v3 ) { }
	public void SetCenterPressed( float f ) { }
	public void SetCenterReleased() { }
}
