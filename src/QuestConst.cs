/*
 * Holds the quest screen's scene id, title and the string.Format texts for departure, progress,
 * finish and fast-completion dialogs.
 */
using UnityEngine;

public class QuestConst
{
	//画面ID
	public const int SCENE_ID = 3;
	public const string SCENE_NAME = "Quest";	 
	public const string SCENE_TITLE = "探索";
	/// <summary>
	/// {0} is the current floor shown in red and {1} the floor total; 2 and 5 give "樓層 [FF0000]2[-]
	/// / 5".
	/// </summary>
	public const string FLOOR_COUNT_FORMAT = "樓層 [FF0000]{0}[-] / {1}";
	public const string FLOOR_TIME_FORMAT = "推測耗費時間 [FF0000]{0}[-]分\n預定結束時間 {1}";
	public const string DEPARTURE_TEXT = "{0}へ\n\n已出發";
	public const string QUEST_FINISH_TIME_TEXT = "預定探索完成時間是\n{0}\n";
	public const string NOW_DEPARTURE_TEXT      = "{0}往\n\n出發";
	public const string DEPARTURE_PROGRESS_TEXT = "可以確認探索進度。";
	public const string FINISHES_DEPARTURE_TEXT = "{0}\n\n的探索已完成。";
	public const string CHECK_DEPARTURE_TEXT    = "可以確認探索結果。";
	/// <summary>
	/// {0} takes the floor reached and {1} the cost text; the three rooms per floor are fixed in
	/// the wording.
	/// </summary>
	public const string SPEED_DEPARTURE_TEXT    = "1層樓有3個房間，已進行到{0}樓。使用\n\n{1}\n\n可馬上完成探索。";
	public const string LABEL_GO_NORMAL_QUEST   = "出發";
	public const string LABEL_GO_FAST_QUEST     = "即刻回去";
	public const string LABEL_AFFIRMATION       = "確認";
	public const string DEPARTURE_DONTCHANGE_EQUIP_TEXT = "探索中無法更換裝備。";
}
