/*
 * The laboratory scene.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildLaboratory()
	{
		throw new System.NotImplementedException( "Laboratory" );
	}
}
