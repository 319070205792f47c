/*
 * Base of every screen script: registers the screen with the SceneManager on its own GameObject,
 * which then reaches it through Initialize, Reinitialize and Cleanup.
 */
using UnityEngine;

public abstract class MainSceneBehaviour : MonoBehaviour
{
	public SceneManager thisSceneManager { get; private set; }

	// 名前はシーンに画面がひとつなので使わない
	protected void RegisterSceneManager( string strSceneName )
	{
		thisSceneManager = GetComponent<SceneManager>();
		thisSceneManager.RegisterScene( this );
	}

	public abstract void Initialize();
	public abstract void Reinitialize();
	public abstract void Cleanup();
}
