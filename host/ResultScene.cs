/*
 * The result scene.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildResult()
	{
		throw new System.NotImplementedException( "Result" );
	}
}
