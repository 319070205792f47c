using UnityEngine;
using System;
using PlayerData;


public class Const
{
	// BGM Enum
	public enum BGM_ID
	{
		TITLE = 0,
		MENU,
		DUNGEON1,
		DUNGEON2,
		DUNGEON3,
		BOSSBATTLE,
		ENDING,
	};

	// SE Enum
	public enum SE_ID
	{
		DECISION = 0,
		CANCEL,
		GETITEM,
		EQUIPED,
		MESSAGE,
		HIT_DAMAGE,
		CRITICAL_DAMAGE,
		FIRE_DAMAGE,
		ICE_DAMAGE,
		LIGHT_DAMAGE,
		DARK_DAMAGE,
		HEALING,
		DUNGEON_MOVE,
		SKILL,
		STAGE_CLEAR,
		GAME_OVER,
		LEVELUP,
	}

	// FPS
	public const int APP_FPS				= 60;	// FPS

	// DB仕様
	public const bool DB_COLUMN_INDEX_TO_ID = true;

	// CSVフォルダ
	public const string CSV_FOLDER_PATH = "Assets/Resources/";

	// キャラ関係
	public const int CHARA_ID_MAX		= 3;	// 0キャラは含まない
	public const int CHARA_NONE_ID		= -1;	// 選択無し 
	public const int CHARA_NOMAN_ID		= 0;	// ノーマン
	public const int CHARA_CELIS_ID		= 1;	// セリス
	public const int CHARA_LILY_ID		= 2;	// リリー
	public const int CHARA_LEVEL_MAX	= 50;	// パーティレベルの最大値

	public static int[] CHARA_EXP_TABLE = new int[]	// パーティEXPテーブル
	{
		0, 0, 50, 150, 450, 930, 1580, 2460, 3750, 4910, 6290, 7740, 9320, 11910, 14980, 19030, 23490, 28920, 34720, 41290, 48130,
		56570, 65210, 75230, 86430, 98110, 113230, 129690, 147100, 165310, 184300, 207320, 232110, 258100, 285080, 314350, 345190,
		376910, 408280, 443230, 478420, 518800, 562100, 613210, 670200, 742370, 826100, 928360, 1057200, 1258220, 1480000
	};

	// ノーマン能力
	public static int[] CHARA_NOMAN_HP_TABLE = new int[]	// ノーマンHP
	{
		0, 25, 29, 32, 35, 39, 42, 45, 49, 52, 57, 60, 64, 68, 71, 75, 78, 83, 86, 90, 94, 99, 103, 106, 110, 114,
		118, 123, 129, 133, 138, 142, 146, 151, 156, 160, 166, 171, 176, 182, 190, 195, 201, 207, 212, 218, 223, 229, 234, 241, 250
	};
	public static int[] CHARA_NOMAN_ATK_TABLE = new int[]	// ノーマン攻撃力
	{
		0, 10, 11, 12, 14, 15, 16, 17, 19, 20, 22, 23, 25, 26, 27, 28, 30, 31, 32, 33, 36, 37, 38, 39, 41, 43,
		46, 47, 49, 51, 52, 54, 56, 58, 60, 63, 65, 67, 70, 73, 76, 78, 81, 84, 86, 89, 91, 93, 95, 97, 100
	};
	public static int[] CHARA_NOMAN_DEF_TABLE = new int[]	// ノーマン防御力
	{
		0, 10, 11, 12, 14, 15, 16, 17, 18, 20, 21, 23, 25, 26, 27, 28, 29, 31, 32, 33, 35, 37, 38, 39, 41, 43,
		45, 47, 49, 51, 52, 54, 56, 58, 60, 63, 65, 67, 70, 73, 75, 78, 81, 84, 86, 89, 91, 93, 95, 98, 100
	};

	// セリス能力
	public static int[] CHARA_CELIS_HP_TABLE = new int[]	// セリスHP
	{
		0, 24, 28, 31, 34, 38, 41, 43, 47, 50, 55, 58, 62, 65, 68, 72, 75, 80, 83, 86, 90, 94, 97, 101, 105, 109,
		113, 118, 123, 127, 132, 136, 140, 145, 150, 154, 159, 164, 168, 175, 182, 187, 193, 198, 203, 209, 216, 221, 226, 232, 240
	};
	public static int[] CHARA_CELIS_ATK_TABLE = new int[]	// セリス攻撃力
	{
		0, 12, 13, 15, 16, 17, 19, 20, 21, 22, 24, 26, 27, 29, 31, 32, 34, 35, 37, 39, 40, 42, 43, 44, 46, 48,
		50, 53, 55, 56, 58, 60, 62, 64, 67, 70, 72, 75, 78, 81, 85, 88, 91, 95, 99, 103, 107, 110, 113, 116, 120
	};
	public static int[] CHARA_CELIS_DEF_TABLE = new int[]	// セリス防御力
	{
		0, 8, 9, 10, 11, 12, 13, 15, 16, 17, 18, 19, 20, 22, 23, 24, 25, 26, 27, 29, 30, 31, 32, 33, 35, 36,
		38, 39, 41, 42, 44, 45, 46, 48, 50, 51, 53, 55, 57, 58, 60, 62, 64, 66, 68, 70, 72, 74, 76, 78, 80
	};

	// リリー能力
	public static int[] CHARA_LILY_HP_TABLE = new int[]	// リリーHP
	{
		0, 22, 24, 26, 28, 31, 33, 35, 45, 48, 51, 53, 55, 58, 60, 63, 66, 70, 74, 78, 82, 85, 88, 91, 94, 97,
		100, 104, 109, 114, 120, 124, 129, 135, 140, 144, 147, 152, 156, 161, 166, 171, 177, 182, 188, 193, 198, 204, 209, 215, 220
	};
	public static int[] CHARA_LILY_ATK_TABLE = new int[]	// リリー攻撃力
	{
		0, 9, 10, 11, 13, 14, 15, 16, 17, 19, 20, 21, 23, 24, 25, 26, 27, 28, 29, 30, 32, 33, 34, 35, 36, 38,
		40, 42, 43, 45, 46, 48, 50, 52, 54, 56, 57, 60, 63, 65, 68, 70, 73, 75, 77, 79, 81, 83, 85, 87, 90
	};
	public static int[] CHARA_LILY_DEF_TABLE = new int[]	// リリー防御力
	{
		0, 12, 13, 15, 16, 17, 19, 20, 21, 22, 24, 26, 27, 29, 30, 32, 34, 35, 37, 39, 40, 42, 43, 45, 46, 48,
		50, 53, 55, 56, 58, 60, 62, 64, 67, 70, 72, 75, 78, 81, 84, 87, 90, 93, 96, 99, 103, 108, 112, 116, 120
	};

	// アイテム関係
	public static int ITEM_BLANK_ID = 0;				// 空要素のID
	public static int ITEM_NOT_USED = 0;				// 素材の利用フラグ (未利用)
	public static int ITEM_USED     = 1;				// 素材の利用フラグ (利用済み)
	public static int ITEM_TYPE_METAL   = 0;			// 素材のタイプ-金属類
	public static int ITEM_TYPE_PLANT   = 1;			// 素材のタイプ-植物類
	public static int ITEM_TYPE_WATER   = 2;			// 素材のタイプ-液体類
	public static int ITEM_TYPE_JEWEL   = 3;			// 素材のタイプ-宝石類
	public static int ITEM_TYPE_VIRUS   = 4;			// 素材のタイプ-ウィルス
	public static int ITEM_TYPE_MAX     = 5;			// 素材のタイプ数
	public static string ITEM_BLANK_NAME = "無素材";	// 空要素の名称

	// 装備関係
	public static int EQUIP_BLANK_ID	= 0;		// 空要素の装備ID
	public static int EQUIP_NOT_CREATED	= 0;		// 作成フラグ (未作成)
	public static int EQUIP_CREATED		= 1;		// 作成フラグ (作成済み)
	public static int EQUIP_TYPE_ALL	= -1;		// 装備タイプ無指定
	public static int EQUIP_TYPE_WEAPON	= 0;		// 装備タイプ-武器
	public static int EQUIP_TYPE_ACCE	= 1;		// 装備タイプ-防具
	public static string EQUIP_BLANK_NAME = "無裝備";	// 空要素の名称

	// 装備拡張能力関係
	public static int EQUIP_EX_STATE_NONE			= 0;	// ステータスなし
	public static int EQUIP_EX_STATE_HP				= 1;	// ステータス-HP
	public static int EQUIP_EX_STATE_ATK			= 2;	// ステータス-ATK
	public static int EQUIP_EX_STATE_DEF			= 3;	// ステータス-DEF
	public static int EQUIP_EX_STATE_MAX			= 4;	// ステータス数
	public static string[,] EQUIP_EX_STATE_NAME = new string[,]
	{
		{ String.Empty , String.Empty, String.Empty, String.Empty, String.Empty },
		{ "妖精", "精靈", "神聖", "傳承", "傳說" },
		{ "連續", "連擊", "突擊", "破壞", "破滅" },
		{ "防禦", "保護", "防護", "鐵壁", "守護" },
	};
	public static string[] EQUIP_EX_STATE_CAPTION = new string[]
	{
		String.Empty,
		"Hp回復量{0}％上昇",
		"攻擊時有{0}％的機率會連續攻擊",
		"防禦時有{0}％的機率會減半傷害",
	};
	public static string[,] EQUIP_EX_STATE_SKILL_NAME = new string[,]
	{
		{ String.Empty , String.Empty, String.Empty, String.Empty, String.Empty },
		{ "再生", "再生", "再生", "再生", "再生" },
		{ "連續攻擊", "連續攻擊", "連續攻擊", "連續攻擊", "連續攻擊" },
		{ "防禦", "防禦", "防禦", "防禦", "防禦" },
	};
	public static string[] EQUIP_EX_STATE_SKILL_CAPTION = new string[]
	{
		String.Empty,
		"Hp回復量上昇",
		"攻擊時有一定的機率連續攻擊",
		"防禦時有一定的機率傷害減半",
	};

	public static int EQUIP_EX_ELEMENT_NONE			= 0;	// 属性なし
	public static int EQUIP_EX_ELEMENT_FIRE			= 1;	// 属性-火
	public static int EQUIP_EX_ELEMENT_ICE			= 2;	// 属性-氷
	public static int EQUIP_EX_ELEMENT_LIGHT		= 3;	// 属性-光
	public static int EQUIP_EX_ELEMENT_DARK			= 4;	// 属性-闇
	public static int EQUIP_EX_ELEMENT_MAX			= 5;	// 属性数
	public static string[,] EQUIP_EX_ELEMENT_NAME = new string[,]
	{
		{ String.Empty , String.Empty, String.Empty, String.Empty, String.Empty },
		{ "火的", "火炎的", "烈火的", "灼熱的", "煉獄的" },
		{ "冰的", "冰結的", "冰晶的", "冰嵐的", "冰零的" },
		{ "光的", "月光的", "輝光的", "煌光的", "神光的" },
		{ "黑暗的", "宵閻的", "暗黑的", "魔人的", "邪神的" },
	};
	public static string[] EQUIP_EX_ELEMENT_CAPTION = new string[]
	{
		String.Empty,
		"攻擊時{0}％機率追加傷害",
		"防禦時{0}％機率格擋",
		"全部技能發動機率上升{0}％",
		"攻擊時恢復最大HP的{0}％",
	};
	public static string[,] EQUIP_EX_ELEMENT_SKILL_NAME = new string[,]
	{
		{ String.Empty , String.Empty, String.Empty, String.Empty, String.Empty },
		{ "追擊", "追擊", "追擊", "追擊", "追擊" },
		{ "反擊", "反擊", "反擊", "反擊", "反擊" },
		{ "全強化", "全強化", "全強化", "全強化", "全強化" },
		{ "生命吸收", "生命吸收", "生命吸收", "生命吸收", "生命吸收" },
	};
	public static string EQUIP_EX_MATERIAL_NAME = "的材料";
	public static string[] EQUIP_EX_ELEMENT_SKILL_CAPTION = new string[]
	{
		String.Empty,
		"攻擊時有一定機率追加傷害",
		"防禦時有一定機率格擋",
		"全體技能發動機率上升",
		"攻擊時恢復對應最大HP的HP",
	};

	public static int EQUIP_EX_POW_MIN = 0;		// 装備拡張能力のパワーの最小値
	public static int EQUIP_EX_POW_MAX = 5;		// 装備拡張能力のパワーの最大値は

	// 装備拡張能力のパワー
	public static int[,] EQUIP_EX_STATE_POW = new int[,]
	{
		{ 0, 0, 0, 0, 0 },
		{ 20, 40, 60, 100, 150 },
		{ 10, 20, 30, 45, 60 },
		{ 10, 20, 30, 45, 60 },
	};
	public static int[,] EQUIP_EX_ELEMENT_POW = new int[,]
	{
		{ 0, 0, 0, 0, 0 },
		{ 10, 20, 30, 45, 60 },
		{ 10, 20, 30, 45, 60 },
		{ 5, 10, 15, 25, 40 },
		{ 2, 4, 6, 8, 10 },
	};

	// 装備拡張能力の表示色
	public static string[] EQUIP_EX_STATE_COLOR = new string[]
	{
		"[-]", "[8c8c00]", "[c80000]", "[0028c8]",
	};
	public static string[] EQUIP_EX_ELEMENT_COLOR = new string[]
	{
		"[-]", "[c86400]", "[00c8fa]", "[fff08c]", "[9632ff]",
	};

	// 合成関係
	public static int[] COMPO_LEVELUP_TUTORIAL = new int[51];	// 合成チュートリアル器発動レベル
	public static string[] COMPO_LEVELUP_CAPTION = new string[]
	{
		String.Empty,
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的效果上升。",	// LEVEL 3
		String.Empty,
		String.Empty,
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的效果上升。",	// LEVEL 8
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的數值增加。",	// LEVEL 11
		String.Empty,
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的效果上升。",	// LEVEL 15
		String.Empty,
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的數值增加。",	// LEVEL 19
		String.Empty,
		String.Empty,
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的效果上升。",	// LEVEL 24
		String.Empty,
		String.Empty,
		String.Empty,
		String.Empty,
		String.Empty,
		"[2030C0]合成時可強化\n\n能力的效果上升。",	// MAX
	};
	public static float COMPO_ADD_SPECIAL_LOW  = 2f;	// 合成の特殊効果(LOW)
	public static float COMPO_ADD_SPECIAL_HIGH = 4f;	// 合成の特殊効果(HIGH)
	public static int[,] COMPO_EX_RANK = new int[,]		// 合成の拡張効果発生率
	{
		{ 0, 0, 0, 0, 0 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
		{ 25, 50, 25, 15, 5 },
	};
	public static int[] COMPO_EXBONUS_COUNT = new int[]	// 合成拡張効果のレベル補正
	{
		0, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4
	};
	public static int[] COMPO_EXBONUS_PARAM = new int[]	// 合成拡張効果のパラメータ補正
	{
		0, 2, 2, 4, 4, 4, 4, 4, 6, 6, 6, 6, 6, 6, 6, 8, 8, 8, 8, 8, 8, 8, 8, 8, 10, 10, 10, 10, 10, 10, 15
	};
	public static int[] COMPO_EXP_TABLE = new int[]		// 合成拡張レベル経験値テーブル
	{
		0, 0, 100, 400, 1200, 2500, 4500, 7000, 10000, 14000, 19000, 24500, 30000, 38000, 48000, 59000,
		70000, 83000, 96000, 119000, 140000, 182000, 235000, 294000, 362000, 443000, 531000, 613000, 723400, 843000, 990000
	};
	public const int COMPO_LEVEL_MAX = 30;			// 合成の最大レベル

	// 研究関係
	public static int RESEARCH_BLANK_ID = 0;			// 研究テーブルIDの0
	public static int[] RESEARCH_POINT_CAPACITY = new int[]		// 研究ポイントの貯められる数
	{
		0, 2, 3, 3, 4, 4, 4, 5, 5, 5, 5, 6, 6, 6, 6, 7, 7, 7, 7, 7, 8, 8, 8, 8, 8, 9, 9, 9, 9, 9, 10
	};
	public static int[] RESEARCH_COMBO_BONUS = new int[]{ 10, 20, 30, 40, 50 };	// 研究コンボに応じたボーナス量
	public const int RESEARCH_PERFORMANCE_COMBO_CRYSTAL = 5;	// 研究実績報酬数（コンボ）
	public const int RESEARCH_PERFORMANCE_GETITEM_CRYSTAL = 3;	// 研究実績報酬数（素材ラベル取得）
	public const int RESEARCH_PERFORMANCE_LVUP_CRYSTAL = 2;	// 研究実績報酬数（研究レベル上昇）

	public static int[] RESEARCH_EXP_TABLE = new int[]	// 研究ポイント経験値テーブル
	{
		0, 0, 20, 250, 500, 800, 1200, 2000, 3100, 4900, 6500, 8200, 10900, 13700, 18100, 23000,
		29800, 37200, 46300, 57200, 68900, 80200, 93500, 108200, 125000, 149000, 182000, 245000, 312000, 391000, 480000
	};

	public const int RESEARCH_PERFORMANCE_COMBO_MAX = 10;	// 研究成果 コンボ最大
	public const int RESEARCH_PERFORMANCE_GETITEM_MAX = 50;// 研究成果 素材入手数最大
	public const int RESEARCH_PERFORMANCE_LVUP_MAX = 60;	// 研究成果 レベル上昇最大
	public const int RESEARCH_LEVEL_MAX = 30;				// 研究最大レベル

	// 素材スキル関係
	public static int MATERIAL_SKILL_BLANK_ID = 0;
	public static int MATERIAL_SKILL_TYPE_SECURE   = 0;		// 余裕の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_CAMP     = 1;		// 野営の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_REVIVE   = 2;		// 復活の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_TRAIN    = 3;		// 鍛錬の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_TREASURE = 4;		// 戦利品の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_FIRE     = 5;		// 火属性の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_ICE      = 6;		// 氷属性の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_LIGHT    = 7;		// 光属性の素材スキルタイプ
	public static int MATERIAL_SKILL_TYPE_DARK     = 8;		// 闇属性の素材スキルタイプ

	// クエスト関係
	public static int QUEST_BLANK_ID = 0;
	public static int QUEST_BLANK_FLOOR_NUM = 3;				// クエスト空要素フロア数
	public static int QUEST_FLOOR_BLANK_ID = 0;
	public static string QUEST_FLOOR_BLANK_NAME = String.Empty;	// クエスト空フロアの名称
	public static int QUEST_FLOOR_EVENT_BLANK_ID = 0;			// クエストイベント空要素のID
	public static string QUEST_FLOOR_EVENT_BLANK_NAME = String.Empty; // クエスト空フロアの名称
	public static int QUEST_TIMEUP_TURN = 99;		// クエストタイムアップターン
	public static string QUEST_BLANK_NAME = "序章";	// 序章エリアの名称
	public static int QUEST_START_FLOOR_NUM = 0;	// クエスト開始位置のフロア番号
	public static int QUEST_FLOOR_MAX = 30;			// クエスト最大フロア数

	public static int QUEST_CHARA_INDEX_NOMAN = 0;	// クエスト-ノーマン配列位置
	public static int QUEST_CHARA_INDEX_CELIS = 1;	// クエスト-セリス配列位置
	public static int QUEST_CHARA_INDEX_LILY  = 2;	// クエスト-リリー配列位置
	public static int QUEST_CHARA_INDEX_ENEMY1= 3;	// クエスト-敵配列1配列位置
	public static int QUEST_CHARA_INDEX_ENEMY2= 4;	// クエスト-敵配列2配列位置
	public static int QUEST_CHARA_INDEX_ENEMY3= 5;	// クエスト-敵配列3配列位置

	// 敵関係
	public const int ENEMY_TYPE_NORMAL = 0;	// 敵タイプ-通常
	public const int ENEMY_TYPE_BOSS   = 1;	// 敵タイプ-ボス
	public const int ENEMY_ACTION_BLANK_ID = 0;	// 敵空要素のID
	public const int ENEMY_TIMEUP_ACTION_ID = 31;	// タイムアップ用敵ID
	public const int ENEMY_ACTION_ELEMENT_NONE  = 0;	// 攻撃属性-無し
	public const int ENEMY_ACTION_ELEMENT_FIRE  = 1;	// 攻撃属性-火
	public const int ENEMY_ACTION_ELEMENT_ICE   = 2;	// 攻撃属性-氷
	public const int ENEMY_ACTION_ELEMENT_LIGHT = 3;	// 攻撃属性-光
	public const int ENEMY_ACTION_ELEMENT_DARK  = 4;	// 攻撃属性-闇

	public const int ENEMY_ACTION_TYPE_ATTACK = 0;		// 行動タイプ-攻撃
	public const int ENEMY_ACTION_TYPE_HEAL   = 1;		// 行動タイプ-回復
	public const int ENEMY_ACTION_TYPE_DRAIN  = 2;		// 行動タイプ-吸収
	public const int ENEMY_ACTION_TYPE_PERCENT= 3;		// 行動タイプ-割合攻撃
	public const int ENEMY_ACTION_TYPE_DEATH  = 4;		// 行動タイプ-即死

	// 宝箱関係
	public static int TREASURE_BLANK_ID = 0;
	public static string TREASURE_BLANK_NAME = "空的";
	// 共通
	public const float NEAR_ZERO = 0.00001f;			// 0に近いと判断する値

	// チュートリアル
	private static TUTORIAL_TEXT[] _TUTORIAL_TEXT_SET = new TUTORIAL_TEXT[]	// チュートリアル会話の集合
	{
		// 開始演出
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "小提示\n\n在戰鬥地圖中的行動\n全部由角色[D02010]自動[-]進行。\n\n只要隨意點擊探索中畫面，\n的任何一個地方，\n就可以加速戰鬥速度。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "偏偏是現在，莉莉的魔人化發作・・。真是最差的時機了。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "為了要趕快前進，製作新裝備會比較好的樣子。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n請選擇[D02010]「合成」\n\n。"),
		// ゲーム合成シーン
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "武器或是飾品的材料，無法直接使用。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "但是，組合金屬或植物等素材，就可以製作裝備。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "實際來製作武器看看吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "首先，選擇\n\n要製作武器的材料。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "木劍的材料可由\n\n「金屬」與「植物」\n\n的素材組合\n來完成。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "選擇「金屬」類的\n\n素材看看吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "選擇「植物」類的\n\n素材看看吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "這樣製作木劍\n\n的準備就完成了。\n\n[2030C0]這次雖然選擇了合成素材\n但也可單獨合成材料。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "在這個畫面，是預測合成結果\n\n確認完成後的裝備能力\n\n同時也可以\n\n任意強化能力。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "在這個畫面，經由結晶合成\n\n可提高\n\n技能加乘的發生機率。\n\n[2030C0]此次不使用結晶\n來合成。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "這樣武器就完成了！"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "好，只要有這個武器，接下來就輕鬆點了。"),
		// ステータス
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "立刻裝備看看吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n請選擇[D02010]「人物資料」\n\n。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "剛剛製作的武器，先讓我裝備吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n選擇[D02010]「武器」\n\n請裝備\n木劍。"),
		// クエスト
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "好了，前往下個場所的準備已完成。趕快往下個目的地前進吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n請選擇[D02010]「探索」\n\n。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "只要穿過下一個汙染街道就是城市了。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n請選擇[D02010]「汙染街道」\n\n。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "有點擔心莉莉的身體。使用這個結晶趕快往前吧。\n"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n取得3個結晶。選擇「即刻回去」\n\n\n\n請使用結晶\n\n開始探索。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "這座城市可以得到其他地方很難得到的不可思議素材。"),
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "這也是個好機會。使用拾獲的素材來進行關於魔人化的研究。"),
		// ステータス
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "\n請點選[D02010]「研究室」\n\n。"),
		// ラボ
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "關於研究室\n\n取得合成所需要的硬幣\n\n達到一定程度實績\n\n就可以得到結晶。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "當畫面上出現\n\n「研究成果」時\n\n實際觸碰後\n\n就可得到硬幣。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "而且就算遊戲未啟動\n\n「研究成果」\n\n仍然繼續增加。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "有空時\n\n就去確認看看吧。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "「研究成果」\n\n像這樣連續的觸碰後\n\n會出現各種獎勵。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "再使用素材\n\n來提高「研究等級」後\n\n可增加\n\n「研究成果」出現的量。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "「研究等級」是使用探索中\n\n所得到的n\n各式各樣素材\n\n來提高等級。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "「研究等級」上升後\n\n研究成果的出現量\n\n不只會增加\n\n同時會出現很多的\n「研究成果」。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "再連續觸碰「研究成果」\n\n連線一定數量後\n\n會出現素材。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "剛剛的研究成果連線下\n\n研究順利進行\n\n來達成目標。\n\n完成目標後\n\n可得到報酬。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "「研究等級」上升後\n\n硬幣的取得量\n不只會增加\n\n更多的「研究成果」\n\n會出現。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "而且研究成果連線起來後\n\n珍貴的素材\n\n也會出現。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "就像這樣\n\n「探索」「合成」「研究」\n\n取得平衡後\n\n就可以\n順利進行遊戲了。"),
		new TUTORIAL_TEXT(-1, 0, !TALK_RIGHT, "教學到此結束。"),
		// ゲームスタート
		new TUTORIAL_TEXT(0, 0, !TALK_RIGHT, "這樣大部分的準備就幾乎完成了。接下來就「探索」到「白色研究所」。"),
	};
	public static TUTORIAL_TEXT[] TUTORIAL_TEXT_SET {
		get { return _TUTORIAL_TEXT_SET; }
	}
	public static int TUTORIAL_TEXT_SET_SIZE
	{
		get { return _TUTORIAL_TEXT_SET.Length; }
	}
	public enum TUTORIAL_TEXT_ID
	{
		// プロローグでのセリフ
		PROLOGUE_0 = 0,
		
		// メニューでのセリフ
		MENU_0 = 1,
		MENU_1,
		MENU_2,

		// 合成でのセリフ
		COMPO_0,
		COMPO_1,
		COMPO_2,
		COMPO_3,
		COMPO_4,
		COMPO_5,
		COMPO_6,
		COMPO_7,
		COMPO_8,
		COMPO_9,
		COMPO_10,

		// メニューでのセリフ
		MENU_3,
		MENU_4,
		MENU_5,

		// ステータスでのセリフ
		STATUS_0,
		STATUS_1,
		STATUS_2,

		// メニューでのセリフ
		MENU_6,

		// クエストでのセリフ
		QUEST_0,
		QUEST_1,
		QUEST_2,
		QUEST_3,

		// メニューでのセリフ
		MENU_7,
		MENU_8,
		MENU_9,

		// ラボでのセリフ
		LABO_0,
		LABO_1,
		LABO_2,
		LABO_3,
		LABO_4,
		LABO_5,
		LABO_add1,
		LABO_add2,
		LABO_add3,
		LABO_add4,
		LABO_6,
		LABO_7,
		LABO_8,
		LABO_9,

		// メニューでのセリフ
		MENU_10,
	}
	public class TUTORIAL_TEXT
	{
		public int iCharID { get; private set; }
		public int iFaceID { get; private set; }
		public string strText { get; private set; }
		public bool bTalkRight { get; private set; }
		public TUTORIAL_TEXT(int id, int face, bool right, string text)
		{
			iCharID = id;
			iFaceID = face;
			strText = text;
			bTalkRight = right;
		}
	}

	// TALK表示位置フラグ
	private const bool TALK_RIGHT = true;
	private const bool TALK_LEFT  = false;
	private const bool TALK_NON   = false;
	// TALK表示顔差分フラグ
	private const int FACE_NON      = 0;
	private const int FACE_1        = 0;
	private const int FACE_2        = 1;
	private const int FACE_3        = 2;
	private const int FACE_4        = 3;
	private const int FACE_5        = 4;

	public enum GAME_STEP
	{
		DUNGEON_TUTORIAL = 0,
		COMPOSITION_TUTORIAL,
		STATUS_TUTORIAL,
		QUEST_TUTORIAL,

		DUNGEON_1ST_ADVENT,	// 街道汚染
		DUNGEON_1ST_OPENED,
		DUNGEON_1ST_END,

		DUNGEON_2ND_ADVENT,	// 黄色の森
		DUNGEON_2ND_OPENED,
		DUNGEON_2ND_1F_END,
		DUNGEON_2ND_END,
	
		LABO_TUTORIAL,
		TUTORIAL_END,

		DUNGEON_3RD_ADVENT,	// 黒の監獄
		DUNGEON_3RD_OPENED,
		DUNGEON_3RD_1F_END,
		DUNGEON_3RD_2F_END,
		DUNGEON_3RD_END,
	
		DUNGEON_4TH_ADVENT,	// 青の研究所
		DUNGEON_4TH_OPENED,
		DUNGEON_4TH_1F_END,
		DUNGEON_4TH_2F_END,
		DUNGEON_4TH_3F_END,
		DUNGEON_4TH_4F_END,
		DUNGEON_4TH_END,

		DUNGEON_5TH_ADVENT,	// 赤の廃墟
		DUNGEON_5TH_OPENED,
		DUNGEON_5TH_1F_END,
		DUNGEON_5TH_2F_END,
		DUNGEON_5TH_3F_END,
		DUNGEON_5TH_4F_END,
		DUNGEON_5TH_5F_END,
		DUNGEON_5TH_END,

		DUNGEON_6TH_ADVENT,	// 緑の都
		DUNGEON_6TH_OPENED,
		DUNGEON_6TH_1F_END,
		DUNGEON_6TH_2F_END,
		DUNGEON_6TH_3F_END,
		DUNGEON_6TH_4F_END,
		DUNGEON_6TH_5F_END,
		DUNGEON_6TH_6F_END,
		DUNGEON_6TH_END,

		DUNGEON_7TH_ADVENT,	// 白色の村
		DUNGEON_7TH_OPENED,
		DUNGEON_7TH_1F_END,
		DUNGEON_7TH_2F_END,
		DUNGEON_7TH_3F_END,
		DUNGEON_7TH_4F_END,
		DUNGEON_7TH_5F_END,
		DUNGEON_7TH_6F_END,
		DUNGEON_7TH_7F_END,
		DUNGEON_7TH_END,

		DUNGEON_ALL_END,	// 攻略終了
	}
	public enum CLASS_TYPE
	{
		// クラス
		ELEMENTARY_CLASS   = 0,
		INTERMEDIATE_CLASS_TYPEA = 10,
		INTERMEDIATE_CLASS_TYPEB = 20,
		HIGH_CLASS_TYPEX         = 100,
		HIGH_CLASS_TYPEY         = 200,

		// ノーマンの固有スキル
		NOMAN_COVER			= 0,	// 庇う
		NOMAN_ELEMENTATTACK_UP = 10,	// 属性攻撃力アップ
		NOMAN_ELEMENTGUARD_UP	= 20,	// 属性防御力アップ
		NOMAN_BASEELEMENT_UP	= 100,	// 自身属性値上昇
		NOMAN_REVIVE_ONCE	= 200,	// 蘇生1回

		// セリスの固有スキル
		CELIS_BULLYING	= 0,	// いじめ
		CELIS_INITIATIVE	= 10,	// 先制
		CELIS_BREAK_HEAL	= 20,	// ブレイク回復
		CELIS_PHYSICALATTACK_UP		= 100,	// 物理攻撃力アップ
		CELIS_SKILLEMIT_UP	= 200,	// スキル発動率アップ

		// リリーの固有スキル
		LILY_HIGH_TARGET	= 0,	// 目立つ
		LILY_HPRATE_DAMAGEUP	= 10,	// HP半分ダメージアップ
		LILY_HPRATE_DAMAGEDOWN	= 20,	// HP半分ダメージダウン
		LILY_DAMAGE_DOUBLE	= 100,	// 2倍ダメージ
		LILY_DAMAGE_ZERO		= 200,	// ダメージ0
	}

	// 研究レベルアップで行うレベルチュートリアル最大コンボ数
	public static int[] RESEARCH_PERFORMANCE_LVUP_COUNT = new int[]{ 5, 10, 15, 20, 25, 30 };
	// クラスチェンジの時のレベル
	public static int[] CLASS_CHANGE_LEVEL = new int[]{ 1, 15, 35 };

	public static string[,,] CLASS_SKILL_INFO = new string[,,]
	{
		{
			// ノーマン
			// 庇う
			{ "保護者", "掩護受到敵人攻擊的瀕死夥伴。" },
			// 属性攻撃力アップ
			{ "研究者", "增加10％給予敵方的屬性傷害。" },
			// 属性防御力アップ
			{ "守護者", "減輕20％來自敵方的屬性傷害。" },
			// 自身属性値上昇
			{ "追求真理者", "增加10％自己的屬性值。" },
			// 蘇生1回
			{ "救世主", "一次的探索能復活一次。" },
		},
		{
			// セリス
			// いじめ
			{ "不良少年", "優先攻擊HP少的敵人。" },
			// 先制
			{ "鐵砲球", "一定會先發制人。" },
			// ブレイク回復
			{ "魔人獵人", "打倒敵人時會回復HP。" },
			// 物理攻撃力アップ
			{ "義賊的首領", "增加30％給予敵人的物理傷害。" },
			// スキル発動率アップ
			{ "神器達人", "提昇20％全體技能的發動率。" },
		},
		{
			// リリー
			// 目立つ
			{ "苦命的少女", "容易成為敵人的目標。" },
			// HP半分ダメージアップ
			{ "不成熟的魔人", "增加給予敵人的傷害。" },
			// HP半分ダメージダウン
			{ "華麗的少女", "減輕來自敵方的傷害。" },
			// 2倍ダメージ
			{ "深紅的魔女", "有20％機率能給予2倍傷害。" },
			// ダメージ0
			{ "小公主", "有20％機率受到的傷害會變成0。" },
		},
	};
	// バージョン
	public const int APP_VERSION_OFFSET	= 10000;// オフセット値
	public const int APP_VERSION_PAID	= 0;	// 有料版VER
	public const int APP_VERSION_FREE	= 1;	// 無料版VER

	// 無料化ボーナス
	public const int CHARGE_FREE_BONUS_CRYSTAL = 50;
	public const string CHARGE_FREE_BONUS_TEXT = "Tips\n\nInfection無料化に伴い\n日頃の感謝を込めて、\n[FF00FF]結晶50個[-]を送らせて頂きます。\n[FF0000]\n※データの削除等された場合は、\n再取得できません。";
	public const string CHARGE_FREE_BONUS_SELECT = "取得";

	// 通知サービスメッセージ
	public static string NOTIFICATION_QUESTFINISH_SUBJECT = "探索完成！";
	public static string NOTIFICATION_QUESTFINISH_SENTENCE = "可以確認探索結果。";
	public static string NOTIFICATION_LABOMAX_SUBJECT = "研究完成！";
	public static string NOTIFICATION_LABOMAX_SENTENCE = "可以在研究室確認研究結果。";

	// 外部サービス認証キー
	public const string CONSUMER_KEY = "YOUR_CONSUMER_KEY";
	public const string CONSUMER_SECRET = "YOUR_CONSUMER_SECRET";

	// Android用課金システム
#if UNITY_ANDROID
	public const string ANDROID_STORE_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
#endif

	// 告知文言
	//共通
	public const string COMMON_MESS_OK		= "OK";
	public const string COMMON_MESS_YES		= "Yes";
	public const string COMMON_MESS_NO		= "No";

	public const string TEXT_TAP_WAIT_CURSOR = " ▼";
	// 記号
	public const string PLUS_MARK			= "+";
	public const string MINUS_MARK			= "-";

	public const string SELECT_ITEM_COUNT_FORMAT
											= "持有{0}個\n要選擇幾個？";
	public const string ITEM_COUNT_NUM_FORMAT
											= "個數[FF0000]\u2005{0}[-]\u2006/\u2006{1}";

	public const string EQUIP_OVER_TEXT_FORMAT
											= "所持有的裝備         \n       上限超過{0}。\n";
	public const string ITEM_OVER_TEXT_FORMAT
											= "所持有的素材         \n     上限超過{0}。\n";
	public const string DONT_DEPARTURE_QUEST= "\n目前\n無法進行探索。";

	public const string DONT_BILLING_SUPPORTED_TEXT
											= "不能使用購買系統。請確認帳號。";

	// 結晶購入系
	public const string BUY_CRYSTAL_LIST_TITLE
											= "購買結晶";
	public const string INSUFFICIENT_CRYSTAL_INFO
											= "需要的結晶數量不足。\n\n要購買嗎？";
	public const string FAILED_BUY_CRYSTAL_TEXT
											= "取消購買結晶了。\n\n購買失敗時\n請重新嘗試。";
	public const string NOW_BUYING_CRYSTAL_TEXT
											= "購買交易處理中。";
	public const string FINISH_BUY_CRYSTAL_TEXT
											= "已完成結晶的購買。";
	public const string CHECK_BUY_CRYSTAL_TEXT_FORMAT
											= "要以￥{0:n0} 購買\n\n{1:n0}個結晶嗎？";
	public const string CHECK_FINISH_BUY_CRYSTAL_TEXT_FORMAT
											= "已購買\n\n{0:n0}個結晶。";
	public const string TRANSLATION_PRICE_SIGNAGE_FORMAT
											= "{0:n0}元";
	public static string[] STORE_PRODUCT_ID = new string[]
	{
#if UNITY_ANDROID
		"com.zalvoro.infection.tcn.crystal_10",
		"com.zalvoro.infection.tcn.crystal_60",
		"com.zalvoro.infection.tcn.crystal_140",
		"com.zalvoro.infection.tcn.crystal_300",
		"com.zalvoro.infection.tcn.crystal_550",
		"com.zalvoro.infection.tcn.crystal_850",
#elif UNITY_IOS
		"com.zalvoro.infection.tcn.crystal_10",
		"com.zalvoro.infection.tcn.crystal_60",
		"com.zalvoro.infection.tcn.crystal_140",
		"com.zalvoro.infection.tcn.crystal_300",
		"com.zalvoro.infection.tcn.crystal_550",
		"com.zalvoro.infection.tcn.crystal_850",
#endif
	};
	// 表示品名：説明：表示価格：内容量
	public const int CRYSTAL_LABEL_ITEM_CAPTION	= 0;
	public const int CRYSTAL_LABEL_ITEM_INFO	= 1;
	public const int CRYSTAL_LABEL_ITEM_PRICE	= 2;
	public const int CRYSTAL_LABEL_ITEM_COUNT	= 3;
	public static string[,] CRYSTAL_LABEL_ITEM = new string[,]
	{
		{
			"結晶10個",
			"結晶10個的套組。",
			"¥ 100",
			"10",
		},
		{
			"結晶60個",
			"結晶50個＋10個的優惠套組。",
			"¥ 500",
			"60",
		},
		{
			"結晶140個",
			"結晶100個＋40個的優惠套組。",
			"¥ 1,000",
			"140",
		},
		{
			"結晶300個",
			"結晶200個＋100個的優惠套組。",
			"¥ 2,000",
			"300",
		},
		{
			"結晶550個",
			"結晶350個＋200個的優惠套組。",
			"¥ 3,500",
			"550",
		},
		{
			"結晶850個",
			"結晶500個＋350個的優惠套組。",
			"¥ 5,000",
			"850",
		},
	};

	// リストタイトル
	public static string[] ITEM_LIST_TYPES = new string[]
	{
		ITEM_LIST_TYPE_METAL,
		ITEM_LIST_TYPE_PLANT,
		ITEM_LIST_TYPE_WATER,
		ITEM_LIST_TYPE_JEWEL,
		ITEM_LIST_TYPE_VIRUS,
	};

	// 素材リストタイトル
	public const string ITEM_LIST_CAPTION	= "清單";
	public const string ITEM_LIST_TYPE_WEAPON	= "武器";
	public const string ITEM_LIST_TYPE_ACCESSORY	= "防具";
	public const string ITEM_LIST_TYPE_MATERIAL	= "材料";
	public const string ITEM_LIST_TYPE_METAL	= "金屬";
	public const string ITEM_LIST_TYPE_PLANT	= "植物";
	public const string ITEM_LIST_TYPE_WATER	= "液體";
	public const string ITEM_LIST_TYPE_JEWEL	= "寶石";
	public const string ITEM_LIST_TYPE_VIRUS	= "病毒";
	public const string ITEM_LIST_TYPE_EQUIP	= "裝備";
	public const string ITEM_LIST_TYPE_FABRIC	= "素材";

	// 共通のボタン関連
	public const string CLOSE_BUTTON_CAPTION	= "關閉";		// 閉じるボタン名
	public const string BACK_BUTTON_CAPTION	= "返回";			// 戻るボタン名
	public const string BACK_TO_MENU_CAPTION	= "返回選單";	// メニューに戻るボタン名
	public const string SELL_BUTTON_CAPTION	= "販賣";			// 売却するボタン名
	public const string LABO_BUTTON_CAPTION	= "研究";			// 研究色に染めるボタン名

	// 値段単位名
	public const string COIN_PRICE_NAME		= "";	// コイン名
	public const string COIN_NAME			= "硬幣";
	
	public static string COUNT_COIN_TEXT(int i)
	{
		return i + COIN_NAME;
	}

	public const string EXCOIN_PRICE_NAME	= "個";		// 結晶名
	public static string COUNT_EXCOIN_TEXT(int i)
	{
		return i + EXCOIN_PRICE_NAME + "結晶";
	}

	public const string EXP_NAME			= "EXP";	// 経験値名
	public const string EXCOIN_NAME			= "結晶";

	// ステータス画面の名前
	public const string PARTY_LV_CAPTION		= "LV";	// パーティレベルの名称
	public const string COMPO_LV_CAPTION		= "";	// 合成レベルの名称

	// ステータス画面の名前
	public const string PARAMETER_INFO_LEVEL	= "LV";
	public const string PARAMETER_INFO_HP		= "HP";
	public const string PARAMETER_INFO_ATK	= "ATK";
	public const string PARAMETER_INFO_DEF	= "DEF";
	public const string PARAMETER_INFO_FIRE	= "火";
	public const string PARAMETER_INFO_ICE	= "冰";
	public const string PARAMETER_INFO_LIGHT	= "光";
	public const string PARAMETER_INFO_DARK	= "闇";

	// ステータス画面の名前
	public const string GOING_QUEST_CAPTION	= "MAP";	// 探索中クエスト情報
	public const string GOING_AREA_CAPTION	= "距離結束";	// 探索中クエスト区間
	public const string NO_QUEST			= "未探索";	// 探索中クエスト情報(探索してない時)

	// キャラ名
	public const string CHARA_NOMAN_NAME		= "諾曼";				// ノーマンの名前
	public const string CHARA_NOMAN_CAPTION	= "少數的狂人化研究者。身為瑟里斯與莉莉的父親，為了治療莉莉的疾病而踏上世界之旅。";	// ノーマンの説明文
	public const string CHARA_CELIS_NAME		= "瑟里斯";				// セリスの名前
	public const string CHARA_CELIS_CAPTION	= "擁有黑暗過去的少年。痛恨狂人，視血親以外的所有人為敵人。";	// セリスの説明文
	public const string CHARA_LILY_NAME		= "莉莉";				// リリーの名前
	public const string CHARA_LILY_CAPTION	= "罹患狂人病的女孩。以年齡來說意外地可靠，願意犧牲自己來守護家族。";	// リリーの説明文

	public const string CLASS_CHANGE_CAPTION	= "階級變換！";			// クラス変更ラベル
	public const string CLASS_CHANGE_NOWCLASS = "現在的階級：";			// 現在の役職ラベル

	public const int RATE_NOMAN_COVER_HP		= 25;	// ノーマン固有スキル確率:庇う発動HP
	public const int RATE_NOMAN_COVER			= 100;	// ノーマン固有スキル確率:庇う発動率
	public const int RATE_NOMAN_ELEMENTATTACK_UP= 10;	// ノーマン固有スキル確率:属性攻撃力アップ発動率
	public const int RATE_NOMAN_ELEMENTGUARD_UP	= 20;	// ノーマン固有スキル確率:属性防御力アップ発動率
	public const int RATE_NOMAN_BASEELEMENT_UP	= 10;	// ノーマン固有スキル確率:属性上昇発動率
	public const int RATE_NOMAN_REVIVE			= 50;	// ノーマン固有スキル確率:復活発動率
	public const int RATE_CELIS_BREAK_HEAL		= 10;	// セリス固有スキル確率:ブレイク回復発動率
	public const int RATE_CELIS_PHYSICALATTACK_UP=30;	// セリス固有スキル確率:物理攻撃力アップ発動率
	public const int RATE_CELIS_SKILLEMIT_UP	= 20;	// セリス固有スキル確率:スキル発動アップ発動率
	public const int RATE_LILY_HPRATE_DAMAGEUP	= 30;	// リリー固有スキル確率:HP半分ダメージアップ発動率
	public const int RATE_LILY_HPRATE_DAMAGEDOWN=-30;	// リリー固有スキル確率:HP半分ダメージダウン発動率
	public const int RATE_LILY_DAMAGE_DOUBLE	= 20;	// リリー固有スキル確率:2倍ダメージ発動率
	public const int RATE_LILY_DAMAGE_ZERO		= 20;	// リリー固有スキル確率:ダメージ0発動率

	// クエストリザルト、ダンジョン情報
	public static int[] DUNGEON_FLOOR_MAX = new int[]{ 1, 1, 2, 3, 5, 6, 7, 8 };	// ダンジョン情報　フロア数
	public static int[] DUNGEON_ADVENT_STEP = new int[]{ 0, 4, 7, 13, 18, 25, 33, 42 };	// ダンジョン情報　出現の最初歩数
}
