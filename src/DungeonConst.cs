/*
 * Holds the dungeon screen's fixed values: its scene id, element codes with matching colour tags
 * for damage text, and skill codes taken from Const. It also holds the dialogue and progress
 * texts, the story tables shown before and after each chapter, and the staff-roll images, texts
 * and timings. The staff-roll timings are computed from the array lengths when the class is first
 * used, so they follow the arrays. The non-const static fields can still be reassigned at runtime;
 * the const ones cannot.
 */
using UnityEngine;

public class DungeonConst {
	//画面ID
	public const int SCENE_ID = 7;
	public const string SCENE_NAME = "Dungeon";	 
	public const string SCENE_TITLE = "";	 

	/// <summary>
	/// The element codes double as indices into DAMAGE_ELEMENT_COLOR, so NON through HEAL must stay
	/// 0 to 5 in this order. ELEMENT_NUM_ERROR at -1 has no entry there and has to be filtered out
	/// before indexing.
	/// </summary>
	public const int ELEMENT_NUM_ERROR = -1;  
	public const int ELEMENT_NUM_NON = 0;     
	public const int ELEMENT_NUM_FIRE = 1;    
	public const int ELEMENT_NUM_ICE = 2;     
	public const int ELEMENT_NUM_LIGHT = 3;   
	public const int ELEMENT_NUM_DARK = 4;    
	public const int ELEMENT_NUM_HEAL = 5;    

	public const int AUTO_HEAL_RATE = 10;     
	public const int NEARDOWN_RATE = 25;


	/// <summary>
	/// Indexed by the ELEMENT_NUM_* codes, so DAMAGE_ELEMENT_COLOR[ELEMENT_NUM_FIRE] is "[FF0000]".
	/// Entry 0 is the same "[-]" tag the texts in this file use to close a coloured run.
	/// </summary>
	public static string[] DAMAGE_ELEMENT_COLOR = new string[] { 
		"[-]", //なし
		"[FF0000]", //ファイヤー
		"[0000FF]", //アイス
		"[FFFF00]", //ライト
		"[AF00AF]", //ダーク
		"[00FF00]" //ヒール
	};

	//　スキルの状態異常型.
	public static int SKILL_HEAL_UP_STATE = Const.EQUIP_EX_STATE_HP;
	/// <summary>
	/// These are static rather than const, so each int is read from Const when DungeonConst is
	/// first initialised. A skill and the matching equipment extra state or element therefore share
	/// one number.
	/// </summary>
	public static int SKILL_DOUBLE_ATTACK_STATE = Const.EQUIP_EX_STATE_ATK;
	public static int SKILL_DEFENSER_STATE = Const.EQUIP_EX_STATE_DEF;

	//　スキルの属性型.
	public static int SKILL_PLUS_DAMAGE_ELEMENT = Const.EQUIP_EX_ELEMENT_FIRE;
	public static int SKILL_COUNTER_ATTACK_ELEMENT = Const.EQUIP_EX_ELEMENT_ICE;
	public static int SKILL_PLUS_SKILL_RATE_ELEMENT = Const.EQUIP_EX_ELEMENT_LIGHT;
	public static int SKILL_DRAIN_ATTACK_ELEMENT = Const.EQUIP_EX_ELEMENT_DARK;

	public const string SELECT_MESS_ALTERNATIVE_YES = "YES";      //はいを表す選択肢番号.
	public const string SELECT_MESS_ALTERNATIVE_NO = "NO";       //いいえを表す選択肢番号.
	public const string NORMAL_ATTACK_INFO = "攻擊";

	public const string SELECT_PROGRESS_ALTERNATIVE_NEXT = "前進";
	public const string SELECT_PROGRESS_ALTERNATIVE_BACK = "返回";
	/// <summary>
	/// {0} takes the destination floor number and {1} the place currently being explored.
	/// </summary>
	public const string NOW_GOING_PROGRESS = "目的地：{0}樓\n\n現在，{1}\n探索中。\n\n\n\n\n\n";
	/// <summary>
	/// {0} takes the crystal cost text and {1} the amount the player holds.
	/// </summary>
	public const string CHECK_FORCE_GOING_PROGRESS = "使用{0}\n\n可以縮短探索時間\n\n可以確認進度。\n\n要使用結晶嗎？\n\n持有{1}";
	public const string QUEST_GETTING_ITEM_LIST = "取得物品";
	/// <summary>
	/// Only the warning passage sits between [FF0000] and [-], so the closing question is back in
	/// the default colour.
	/// </summary>
	public const string RETIRE_CHECK_TEXT = "退出？\n\n[FF0000]退出後目前所取得的\n素材，經驗值，硬幣等等\n將無法獲得。\n並且這次探索使用的\n結晶也無法回復。\n\n[-]確定要放棄這次的探索嗎？";
	/// <summary>
	/// string.Format(FLOOR_INFO_FORMAT, 3, 2) gives "3樓 – 2區".
	/// </summary>
	public static string FLOOR_INFO_FORMAT = "{0}樓 – {1}區";

	/// <summary>
	/// The 67 s base span is shared out among the images and the texts; the 76 s skip threshold
	/// lies 9 s after it.
	/// </summary>
	public static float STAFF_ROLL_BASE_TIME = 67f;//スタッフロールの切り替え時間
	public static float STAFF_ROLL_CLICKABLE_TIME = 76f;//スキップ可能時間

	public static string[] STAFF_ROLL_IMAGE = new string[]{"Ending1","Ending2","Ending3","Ending4","Ending5","Ending6"};//エンドロール用画像
	/// <summary>
	/// Each image gets 67 / 6 + 0.85 ≈ 12.02 s, so six images last about 72.1 s, longer than the
	/// base span. Static initialisers run in text order, so this line needs STAFF_ROLL_BASE_TIME
	/// and STAFF_ROLL_IMAGE declared above it; moved higher, it would read 0 and a null array and
	/// fail.
	/// </summary>
	public static float STAFF_ROLL_CHANGE_IMAGE_TIME = STAFF_ROLL_BASE_TIME / STAFF_ROLL_IMAGE.Length + 0.85f;//スタッフロールの切り替え時間

	/// <summary>
	/// Seven angles, indexed by stage kind in the order of the label row below; valid indices are 0
	/// to 6.
	/// </summary>
	public static float[] STAGE_SHADOW_ANGLE = new float []{ -45F,         45F,        45F,      -45F,     -45F,     -45F,     0F}; 
//	 none                dungeon nobel    field     terran    cave    arena

	public static string CONTINUE_CANCEL = "要放棄探索？\n\n此次探索取得[D03020]\n經驗值，硬幣，道具\n將無法取得。[-]\n\n確定要放棄嗎？";
	/// <summary>
	/// Inserts Const.COUNT_EXCOIN_TEXT of the needed count and of the held count. For iNeed 3 and
	/// iNow 10, the prompt asks to use the text for 3 and ends with the text for 10. Neither value
	/// is compared here, so whether iNow covers iNeed is for the caller to decide.
	/// </summary>
	public static string CONTINUE_TEXT1(int iNeed, int iNow)
	{
		return "探索失敗！\n\n要使用" + Const.COUNT_EXCOIN_TEXT(iNeed) + "\n繼續進行嗎？\n\n持有" + Const.COUNT_EXCOIN_TEXT(iNow) + "。";
	}

//ストーリー表示用テキスト
	public static string[,] QUEST_PROLOGUE = new string[,]{  
		{ "21世紀中期。\n\n直徑超過2.3km的\n「大隕石」墜落。\n\n\n\n大隕石對世界\n造成了很大的傷害\n\n世界所受的災害慢慢地恢復，\n就在世界正要恢復時。\n\n\n\n從大隕石落下開始\n經過的半年\n\n「第一患者」被發現了。\n\n\n\n在無人知曉下出生的「第一患者」\n\n反覆向周圍進行殺戮，\n超過數百人死去。\n\n\n\n出動了軍隊\n付出極大的犧牲\n\n國家最後終於成功捕捉到\n「第一患者」了。\n\n\n\n在軍用設施裡\n分析完「第一患者」後\n\n確定與半年前飛來的\n「大隕石」上附著的微生物\n\n有關連性。\n\n\n\n「第一患者」開始\n被稱為「魔人」\n\n在世界各地「魔人」被害報告\n正在增加。\n\n\n\n「魔人」出沒的城市\n被指定為禁止進入區域\n\n採取禁止與外界接觸等的\n隔離處置。\n\n\n\n10年後・・\n\n隔離處置如同虛設般\n\n感染者的數量持續增加\n\n世界人口\n大約一半已經化身成「魔人」。\n\n\n\n同時世界末日\n的倒數也已經開始\n\n出現與世界黑暗對抗的3人家族。\n\n\n\n在他們前方等待的是\n\n\n\n「光明」還是「黑暗」呢。", /* 次に進むボタンを非表示にする */string.Empty,"序章"},
		{ "魔人研究者的諾曼\n\n希望得到\n\n阻止女兒莉莉變成魔人的線索\n\n而造訪了\n\n與大隕石落下地點最接近的都市阿爾德利亞。\n\n\n\n但是阿爾德利亞都市的\n\n唯一入口的街道\n\n已經被魔人侵占\n\n變成凶暴化生物們所\n\n橫行的邪惡巢穴。", /* 次に進むボタンを非表示にする */string.Empty,"第一章 汙染街道" },
		{ "喪失理性而凶暴化\n\n完全克服「魔人化」的人物。\n\n\n一行人依照情報\n\n抵達了被稱為「不朽廢墟」的地方。\n\n\n\n那個地方看起來跟一般的廢墟\n\n有很大的不同\n\n樹木與建築合而為一\n\n非常奇特。" , /* 次に進むボタンを非表示にする */string.Empty,"第二章 不朽廢墟"},
		{ "一行人從不朽廢墟的殘骸中得到情報\n\n知道了都市的郊外有一間\n\n在數年前被廢棄的無人研究所。\n\n\n\n走出郊外後的森林深處\n\n穿過黯淡的洞窟之後\n\n前方有間白色的研究室。", /* 次に進むボタンを非表示にする */string.Empty,"第三章 白色研究所" },
		{ "諾曼們為了解開都市的秘密\n\n而抵達由金屬塊建構而成\n\n世界最大的研究設施\n\n「機械塔」。\n\n\n\n但是在抵達機械塔之後\n\n發現有被魔人們襲擊的痕跡\n\n心中感到不安的\n\n一行人馬上前進。" , /* 次に進むボタンを非表示にする */string.Empty,"第四章 追憶的機械塔" },
		{ "得到「秘藥」試作品的一行人\n\n為了要找尋完成「秘藥」所需要的\n\n第一患者的相關線索而前往死靈團的巢穴。\n\n\n\n死靈團。\n\n\n\n過去瑟里斯所率領的\n\n是孤兒們所在地的同時\n\n也是受到都市貧民層所支持的義賊集團。" , /* 次に進むボタンを非表示にする */ string.Empty,"第五章　死靈研究所"},
		{ "從瑟里斯的同伴\n\n得來第一患者情報的一行人\n\n抵達擔任阿爾德利亞中樞的\n\n螺旋塔。\n\n\n\n第一患者。\n\n擁有絕對力量的存在\n\n從與深淵聯繫的螺旋塔上\n\n往下俯視所有魔人們。", /* 次に進むボタンを非表示にする */ string.Empty,"第六章　深淵的螺旋"},
		{ "跟大隕石一起落下\n\n讓世界陷入瀕零臨亡的存在\n\n「地獄使者」\n\n\n同時間跟大隕石一同落下的\n\n還有唯一擁有\n\n可以對抗「地獄使者」能力的\n\n「魔人」\n\n\n朝著完成「秘藥」之路前進的\n\n魔人研究者諾曼與\n\n死靈團首領\n\n也可以說是民眾們希望的瑟里斯。\n\n並且吸收許多魔人\n\n以第一患者姿態覺醒的莉莉。\n\n\n這一行人朝著人類的最後一戰前進。\n\n" , /* 次に進むボタンを非表示にする */ string.Empty,"終章 救世的回廊"},
	};
	/// <summary>
	/// Both story tables have 8 rows of three columns, so one chapter index reads both: story text,
	/// next-button label, title. In QUEST_PROLOGUE row 0 is the opening story and rows 1 to 7 the
	/// chapters. In QUEST_EPILOGUE row 0 is all empty, and rows 1 to 6 carry "Next" with the
	/// following area's name; row 1 names the area of prologue row 2. Row 7, the ending, has no
	/// button label.
	/// </summary>
	public static string[,] QUEST_EPILOGUE = new string[,]{ 
		{ /* ダンジョン前の煽り文 */ string.Empty,/* 次に進むボタンを非表示にする */ string.Empty,string.Empty },
		{ "諾曼等人\n\n擊退了凶暴化的犯罪者們後\n\n穿過了城鎮\n\n抵達了前方的都市阿爾德利亞。\n\n\n這座城市有可以治療\n\n諾曼心愛的女兒\n\n也是瑟里斯的妹妹\n\n莉莉魔人化的線索。" ,/* 次に進むボタンを非表示にする */ "Next", "不朽廢墟"},
		{ "支配著不朽廢墟的小孩子使用著不可思議的力量\n\n發動攻擊後氣絕了。\n\n\n諾曼看到後發現\n\n在這都市的背後有跟魔人相關的\n奇妙事件。" ,/* 次に進むボタンを非表示にする */ "Next", "白色研究所"},
		{ "保管了在研究所深處的\n所找到的資料後\n\n可以從該資料得知這裡進行過\n\n關於病原體的某些研究。\n\n\n\n帶著重要的線索以及\n\n一部分的資料\n\n一行人朝向\n\n位於都市內部裡\n\n世界最大的研究設施「機械塔」前進。" ,/* 次に進むボタンを非表示にする */ "Next", "追憶的機械塔"},
		{ "機械塔已在魔人們的掌控之下。\n\n而且以前的同僚特奧多爾\n\n雖然是研究者\n\n卻已經歸屬於魔人了。\n\n\n\n擊退特奧多爾的一行人\n\n取得了他承繼諾曼意志\n\n所持續開發的「秘藥」\n\n\n為了繼承特奧多爾的遺志\n\n身為前同僚的諾曼決定\n\n再度以研究者的身分\n\n把「秘藥」完成。" ,/* 次に進むボタンを非表示にする */ "Next", "死靈研究所"},
		{ "就連死靈團也\n\n慘遭第一患者的\n\n毒手。\n\n\n\n從瑟里斯的同伴得到了\n\n關於第一患者的情報之後\n\n一行人為了取得「秘藥」的素材\n\n第一患者的細胞\n\n朝著位在都市中樞部的\n\n漆黑的管理塔前進。" ,/* 次に進むボタンを非表示にする */ "Next", "深淵的螺旋"},
		{ "得到了第一患者的細胞\n\n收集完「秘藥」的所有材料的一行人。\n\n\n但是在這之後\n\n從魔人姿態覺醒的莉莉口中\n\n得知真正的敵人另有其人。\n\n" ,/* 次に進むボタンを非表示にする */ "Next", "救世迴廊"},
		{ "於是地獄使者終於被打敗了。\n\n\n不過遺留在世界中的問題堆積如山\n\n他們的戰鬥還會持續下去。\n\n\n\n研究者諾曼\n\n在探索救世的迴廊後\n沒多久\n\n就把「秘藥」完成。\n\n\n在那之後，諾曼單獨一個人\n畢生都在訪問世界各地的研究設施\n\n為了讓「秘藥」普及\n\n來拯救\n還留在世界各地的魔人們。\n\n\n\n跟家人分開的瑟里斯\n\n為了維持在魔人消失之後\n變得荒廢的世界治安\n\n再次組成「死靈團」。\n\n\n以年輕人為中心集結而成的\n新死靈團\n\n得到了來自對荒廢世界感到絕望的\n大多數民眾的支持\n\n死靈團的名聲很快就\n傳遍世界各地\n\n不過那也是之後的故事了。\n\n\n\n遺傳到母親的容貌\n以及受人愛戴的性格\n\n讓莉莉成為遺留在世界上的人們\n\n心中和平象徵\n\n受到人們的愛戴。\n\n\n而且身旁有\n\n率領眾多研究機關的\n白衣研究者\n還有穿戴著兜帽的\n死靈團首領\n\n陪伴在象徵和平的莉莉身旁\n一生協助她。\n\n\n\n" ,/* 次に進むボタンを非表示にする */ string.Empty, /* ボタンのラベル */ string.Empty},
	};

	/// <summary>
	/// Ten staff-roll pages shown in order; STAFF_ROLL_CHANGE_TEXT_TIME divides the base span by
	/// this count.
	/// </summary>
	public static string[] STAFF_ROLL_TEXT = new string[]{  
		"STAFF",
		"Director\n    Kenji Arai",
		"Assistant Director\n    Yuta Sakamoto",
		"Planer\n    Kenji Arai",
		"Programer\n    Shota Fujii \n    Kenji Arai",
		"Designer\n    Mai Hoshino",
		"Producer\n    Daisuke Ueda",
		"Executive Producer\n    Ryo Takeda",
		"Produced by\n    Zalvoro CO., LTD.",
		"Thank you for playing."
	};
	/// <summary>
	/// 67 / 10 gives 6.7 s per page, so the ten pages fill exactly the 67 s span. Like the image
	/// timing, this line must stay below the array it measures.
	/// </summary>
	public static float STAFF_ROLL_CHANGE_TEXT_TIME = STAFF_ROLL_BASE_TIME / STAFF_ROLL_TEXT.Length;//スタッフロールの切り替え時間

}
