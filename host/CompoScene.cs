/*
 * The compo scene.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildCompo()
	{
		throw new System.NotImplementedException( "Compo" );
	}
}
