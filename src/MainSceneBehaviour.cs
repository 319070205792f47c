/*
 * Base of every screen script: registers the screen with the SceneManager on its own GameObject,
 * which then reaches it through Initialize, Reinitialize and Cleanup.
 */
using UnityEngine;

public abstract class MainSceneBehaviour : MonoBehaviour
{
	public SceneManager thisSceneManager { get; private set; }

	protected void RegisterSceneManager( string strSceneName )
	{
		thisSceneManager = GetComponent<SceneManager>();
		thisSceneManager.RegisterScene( this, strSceneName );
	}

	public abstract void Initialize();
	public abstract void Reinitialize();
	public abstract void Cleanup();
}
