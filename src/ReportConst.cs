/*
 * Holds the report screen's scene id 4, scene name and title.
 */
using UnityEngine;

public class ReportConst
{
	//画面ID
	public const int SCENE_ID = 4;
	public const string SCENE_NAME = "Report";	 
	public const string SCENE_TITLE = "レポート";	 
}
