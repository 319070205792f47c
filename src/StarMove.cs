/*
 * A sparkle or star of the lab screen.
 */
using UnityEngine;

public class StarMove : MonoBehaviour
{
	public void Init( float fDelay, int iType, int iSlot, LaboratoryMain labo ) { }
	public void SetAutoEnd( bool bAutoEnd ) { }
	public void InitLaboUp( LaboratoryMain labo, int iType ) { }
	public void InitLaboAdd( LaboratoryMain labo ) { }
	public void InitSpecial( int iType, LaboratoryMain labo, int iRank ) { }
}
