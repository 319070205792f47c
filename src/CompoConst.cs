/*
 * Holds the combining scene's id, name and title, the crystal counts it costs, and the texts shown
 * in its dialogs. Several of these are format strings with {0} and {1} placeholders for the caller
 * to fill.
 */
using UnityEngine;

// 定数定義

public class CompoConst {

	// シーン変数
	public const int SCENE_ID = 5;
	public const string SCENE_NAME = "Compo";
	public const string SCENE_TITLE = "合成";
	
	public const int COMPO_NEED_CRYSTAL1 = 5;	// 合成時に必要な結晶の数１
	public const int COMPO_NEED_CRYSTAL2 = 10;	// 合成時に必要な結晶の数２

	// 合成回数
	public const int RETRY_NEED_CRYSTAL = 10;	// 再度合成し直すのに必要な結晶の数
	/// <summary>
	/// Static rather than const because it concatenates an int. It is built once from
	/// RETRY_NEED_CRYSTAL, so the shown count always follows that constant, and the bracketed tags
	/// color one line in NGUI labels.
	/// </summary>
	public static string CHECK_RETRY_COMPO =	// 再合成時に表示する文字
		"結晶" + RETRY_NEED_CRYSTAL + "個使用後\n\n" +
		"可依照原本的材料跟素材\n重新合成。\n\n" +
		"[D03020]結晶合成的效果也會繼承。\n\n[-]" +
		"要重試看看嗎？";
		
	public const string ADD_PARAM_FORMAT = "請選擇\n強化能力{0}種類。(還有{1}種類)";
	public const string COMPO_PARAM_INFO_FORMAT = "道具強化力：{0}\n道具強化回合數：{1}";
	public const string ADD_SKILL_UP_INFO = "完完成裝備的技能加乘效果機率上升。";
	public const string ADD_RARE_SKILL_INFO = "提高一定的機率讓完成之後的裝備可以擁有較高數值的加乘效果。";
	public const string PHASE_NEXT_TEXT = "下一個";
	public const string PHASE_COMPO_TEXT = "合成";
	public const string LABEL_RETRY = "重試";
	public const string ADD_SKILL_INFO_FORMAT = "有一定機率{0}追加技能\n";
	public const string CHECK_CRYSTAL_COMPO_START = "使用{0}個結晶\n\n開始合成。";
	public const string COMPO_LV_UP = "合成等級上升！\n\n";
	public const string COMPO_EXP_TEXT = "合成經驗值";
	public const string COMPO_COIN_ABSENCE = "因為合成所需的硬幣\n不足，\n無法進行合成。";
}
