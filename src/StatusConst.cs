/*
 * Holds the status screen's scene id and title, its dialog texts and the names of its views,
 * buttons and labels. The names are plain strings, so renaming an object is not caught by the
 * compiler.
 */
using UnityEngine;

public class StatusConst
{
	public class Text
	{
		/// <summary>
		/// {0} is shown in red inside 【】, and {1} follows after two spaces.
		/// </summary>
		public const string CLASS_INFO_VIEW = "[ff0000]【{0}】[-]  {1}";
		public const string DONT_CHANGE_EQUIP   = "探索進行中\n\n無法變更裝備。";
		public const string EQUIP_LABEL_OK = "更換";
		public const string EQUIP_LABEL_NG = "取消";
	}
	
	//画面ID
	public const int SCENE_ID = 2;
	public const string SCENE_NAME = "Status";	 
	public const string SCENE_TITLE = "ステータス";	 
	
	public const string SELECT_VIEW_OBJECT   = "SelectView";
	public const string SELECT_CHAR1_OBJECT  = "Button-Char1";
	public const string SELECT_CHAR2_OBJECT  = "Button-Char2";
	public const string SELECT_CHAR3_OBJECT  = "Button-Char3";
	public const string STATUS_VIEW_OBJECT   = "StatusView";

	/// <summary>
	/// Unlike its neighbours this name is static, not const, so it can be reassigned at runtime.
	/// </summary>
	public static string STATUS_BUTTON_2BACK = "Button-toBack";
	public const string SELECTED_CHAR_OBJECT = "Button-SelectedChar";
	public const string STATUS_CHAR_INFO     = "Label-Info";
	public const string STATUS_CHAR_NAME     = "Label-NameText";
	public const string STATUS_CHAR_LV       = "Label-LvNum";
	public const string STATUS_CHAR_HP       = "Label-HPNum";
	public const string STATUS_CHAR_ATK      = "Label-ATKNum";
	public const string STATUS_CHAR_DEF      = "Label-DEFNum";
	public const string STATUS_CHAR_WEAPON   = "Label-WeaponText";
	public const string STATUS_CHAR_ACCESSORY= "Label-AccessoryText";
	public const string EQUIP_VIEW_OBJECT    = "EquipView";
}
