/*
 * Supplies the research lab screen: the ordered tutorial phases, scene id and title, blink and
 * combo timings, the five material-list captions, and the challenge tables. Each challenge row
 * pairs a short title with a description whose number or area is shown in red. The challenge
 * tables share one area order and a fixed step of ten links or five levels. A row index can
 * therefore be worked out from tier and area.
 */
using UnityEngine;

public class LaboratoryConst
{
	/// <summary>
	/// Members take implicit values 0 to 43 in declared order, so inserting or reordering one
	/// shifts every later value and changes comparisons between phases. LABO_TUTORIAL_END (39)
	/// comes before LABO_6 and LABO_7 (40 to 43), so those phases count as past the end in any
	/// ordered comparison.
	/// </summary>
	public enum TUTORIAL_PHASE
	{
		LABO_0_S,
		LABO_0_W,
		ACTION_1_S,
		ACTION_1_W,
		LABO_1_S,
		LABO_1_W,
		
		LABO_2_S,
		LABO_2_W,
		LABO_3_S,
		LABO_3_W,
		ACTION_2_S,		
		ACTION_2_W,
		
		LABO_4_S,
		LABO_4_W,
		LABO_5_S,
		LABO_5_W,
		LABO_add1_S,
		LABO_add1_W,
		
		ACTION_3_S,
		ACTION_3_W,	
		ACTION_4_S,
		ACTION_4_W,	
		/// <summary>
		/// ACTION_4_W2 (22) breaks the parity pattern: before it every _S is even and every _W odd.
		/// After it LABO_add2_S is 23, so S or W can't be told from a value's parity.
		/// </summary>
		ACTION_4_W2,	
		
		LABO_add2_S,
		LABO_add2_W,
		LABO_add3_S,
		LABO_add3_W,
		
		ACTION_5_S,		
		ACTION_5_W,
		ACTION_6_S,		
		ACTION_6_W,
		LABO_add4_S,	
		LABO_add4_W,

		ACTION_7_S,
		ACTION_7_W,
		LABO_8_S,
		LABO_8_W,
		LABO_9_S,
		LABO_9_W,
		LABO_TUTORIAL_END,
		LABO_6_S,
		LABO_6_W,
		LABO_7_S,
		LABO_7_W,
	}

	//画面ID
	public const int SCENE_ID = 9;
	public const string SCENE_NAME = "Laboratory";	 
	public const string SCENE_TITLE = "研究";	 

	public const float TWINKLE_TIME_LABO = 8.0f;                 //研究所内のオブジェクトが点滅する周期(秒)
	public const float TWINKLE_TIME_OTHER = 300.0f;              //研究所背後のオブジェクト。

	public const float COMBO_CHAIN_TIME = 1.0f;	                //コンボが増えたとき増えましたラベルを出す。

	/// <summary>
	/// The caption order here (metal, plant, virus, liquid, gem) differs from the area order in the
	/// challenge tables (metal, plant, liquid, gem, virus). One area index can't pick both.
	/// </summary>
	public const string METAL_LABO_LIST_CAPTION = "金屬素材研究"; // 金属素材一覧画面.
	public const string PLANT_LABO_LIST_CAPTION = "植物素材研究"; // 植物素材一覧画面.
	public const string VIRUS_LABO_LIST_CAPTION = "病毒素材研究"; // 病毒素材一覧画面.
	public const string WATER_LABO_LIST_CAPTION = "液體素材研究"; // 液体素材一覧画面.
	public const string JEWEL_LABO_LIST_CAPTION = "寶石素材研究"; // 宝石素材一覧画面.

	public class Text
	{
		/// <summary>
		/// {0} takes the number of crystals spent.
		/// </summary>
		public const string TIME_CRUNCH_TEXT = "使用{0}個結晶\n\n可以快速取得研究成果。\n\n確定要使用結晶嗎？";
		public const string CANT_TIME_CRUNCH = "目前研究成果已達最大值。\n\n無法再增加。";
		/// <summary>
		/// Five rows for targets of 10 to 50 links in steps of 10; column 0 is the title and column
		/// 1 the description.
		/// </summary>
		public static string[,] CHALLENGE1 = new string[,]{
			{"達成10個研究成果連線", "將[ff0000]10個[-]研究成果連線。"},
			{"達成20個研究成果連線", "將[ff0000]20個[-]研究成果連線。"},
			{"達成30個研究成果連線", "將[ff0000]30個[-]研究成果連線。"},
			{"達成40個研究成果連線", "將[ff0000]40個[-]研究成果連線。"},
			{"達成50個研究成果連線", "將[ff0000]50個[-]研究成果連線。"}
		};
		
		/// <summary>
		/// 25 rows ordered by link tier, then area: row = tier × 5 + area, with tiers 0 to 4
		/// meaning 10 to 50 links. Row 7 is tier 1 (20 links) and area 2 (liquid), the
		/// distilled-water entry.
		/// </summary>
		public static string[,] CHALLENGE2 = new string[,]
		{
			{"取得廢金屬", "在[FF0000]金屬研究區[-]內達成10個研究成果連線，取得[FF0000]廢金屬[-]。"},
			{"取得火之草", "在[FF0000]植物研究區[-]內達成10個研究成果連線，取得[FF0000]火之草[-]。"},
			{"取得油", "在[FF0000]液體研究區[-]內達成10個研究成果連線，取得[FF0000]油[-]。"},
			{"取得綠寶石", "在[FF0000]寶石研究區[-]內達成10個研究成果連線，取得[FF0000]綠寶石[-]。"},
			{"取得赤之病原體", "在[FF0000]病毒研究區[-]內達成10個研究成果連線，取得[FF0000]赤之病原體[-]。"},
			{"取得鐵", "在[FF0000]金屬研究區[-]內達成20個研究成果連線，取得[FF0000]鐵[-]。"},
			{"黑暗之草", "在[FF0000]植物研究區[-]內達成20個研究成果連線，取得[FF0000]黑暗之草[-]。"},
			{"取得蒸餾水", "在[FF0000]液體研究區[-]內達成20個研究成果連線，取得[FF0000]蒸餾水[-]。"},
			{"取得青金石", "在[FF0000]寶石研究區[-]內達成20個研究成果連線，取得[FF0000]青金石[-]。"},
			{"取得白之病原體", "在[FF0000]病毒研究區[-]內達成20個研究成果連線，取得[FF0000]白之病原體[-]。"},
			{"取得鐵塊", "在[FF0000]金屬研究區[-]內達成30個研究成果連線，取得[FF0000]鐵塊[-]。"},
			{"取得樹木燈籠", "在[FF0000]植物研究區[-]內達成30個研究成果連線，取得[FF0000]樹木燈籠[-]。"},
			{"取得聖水", "在[FF0000]液體研究區[-]內達成30個研究成果連線，取得[FF0000]聖水[-]。"},
			{"取得紫水晶", "在[FF0000]寶石研究區[-]內達成30個研究成果連線，取得[FF0000]紫水晶[-]。"},
			{"取得黑之病原體", "在[FF0000]病毒研究區[-]內達成30個研究成果連線，取得[FF0000]黑之病原體[-]。"},
			{"取得祕銀", "在[FF0000]金屬研究區[-]內達成40個研究成果連線，取得[FF0000]祕銀[-]。"},
			{"取得稀少木炭", "在[FF0000]植物研究區[-]內達成40個研究成果連線，取得[FF0000]稀少木炭[-]。"},
			{"取得火液", "在[FF0000]液體研究區[-]內達成40個研究成果連線，取得[FF0000]火液[-]。"},
			{"取得紫翠玉", "在[FF0000]寶石研究區[-]內達成40個研究成果連線，取得[FF0000]紫翠玉[-]。"},
			{"取得紫之病原體", "在[FF0000]病毒研究區[-]內達成40個研究成果連線，取得[FF0000]紫之病原體[-]。"},
			{"取得秘銀合金", "在[FF0000]金屬研究區[-]內達成50個研究成果連線，取得[FF0000]秘銀合金[-]。"},
			{"取得古代冰木", "在[FF0000]植物研究區[-]內達成50個研究成果連線，取得[FF0000]古代冰木[-]。"},
			{"取得煉獄的魔液", "在[FF0000]液體研究區[-]內達成50個研究成果連線，取得[FF0000]煉獄的魔液[-]。"},
			{"取得蛋白石", "在[FF0000]寶石研究區[-]內達成50個研究成果連線，取得[FF0000]蛋白石[-]。"},
			{"取得橙之病原體", "在[FF0000]病毒研究區[-]內達成50個研究成果連線，取得[FF0000]橙之病原體[-]。"}
		};
		
		/// <summary>
		/// 30 rows for research levels 5 to 30 in steps of 5, in the same area order: row = (level
		/// / 5 − 1) × 5 + area. Gem at level 15 gives 2 × 5 + 3 = 13.
		/// </summary>
		public static string[,] CHALLENGE3 = new string[,]
		{
			{"金屬Lv5", "達成[FF0000]金屬[-]的研究等級5"},
			{"植物Lv5", "達成[FF0000]植物[-]的研究等級5"},
			{"液體Lv5", "達成[FF0000]液體[-]的研究等級5"},
			{"寶石Lv5", "達成[FF0000]寶石[-]的研究等級5"},
			{"病毒Lv5", "達成[FF0000]病毒[-]的研究等級5"},
			{"金屬Lv10", "達成[FF0000]金屬[-]的研究等級10"},
			{"植物Lv10", "達成[FF0000]植物[-]的研究等級10"},
			{"液體Lv10", "達成[FF0000]液體[-]的研究等級10"},
			{"寶石Lv10", "達成[FF0000]寶石[-]的研究等級10"},
			{"病毒Lv10", "達成[FF0000]病毒[-]的研究等級10"},
			{"金屬Lv15", "達成[FF0000]金屬[-]的研究等級15"},
			{"植物Lv15", "達成[FF0000]植物[-]的研究等級15"},
			{"液體Lv15", "達成[FF0000]液體[-]的研究等級15"},
			{"寶石Lv15", "達成[FF0000]寶石[-]的研究等級15"},
			{"病毒Lv15", "達成[FF0000]病毒[-]的研究等級15"},
			{"金屬Lv20", "達成[FF0000]金屬[-]的研究等級20"},
			{"植物Lv20", "達成[FF0000]植物[-]的研究等級20"},
			{"液體Lv20", "達成[FF0000]液體[-]的研究等級20"},
			{"寶石Lv20", "達成[FF0000]寶石[-]的研究等級20"},
			{"病毒Lv20", "達成[FF0000]病毒[-]的研究等級20"},
			{"金屬Lv25", "達成[FF0000]金屬[-]的研究等級25"},
			{"植物Lv25", "達成[FF0000]植物[-]的研究等級25"},
			{"液體Lv25", "達成[FF0000]液體[-]的研究等級25"},
			{"寶石Lv25", "達成[FF0000]寶石[-]的研究等級25"},
			{"病毒Lv25", "達成[FF0000]病毒[-]的研究等級25"},
			{"金屬Lv30", "達成[FF0000]金屬[-]的研究等級30"},
			{"植物Lv30", "達成[FF0000]植物[-]的研究等級30"},
			{"液體Lv30", "達成[FF0000]液體[-]的研究等級30"},
			{"寶石Lv30", "達成[FF0000]寶石[-]的研究等級30"},
			{"病毒Lv30", "達成[FF0000]病毒[-]的研究等級30"}
		};
	}
}
