/*
 * Holds the menu screen's scene id 1, scene name and title.
 */
using UnityEngine;

public class MenuConst
{
	//画面ID
	public const int SCENE_ID = 1;
	public const string SCENE_NAME = "Menu";	
	public const string SCENE_TITLE = "メニュー";	
}
