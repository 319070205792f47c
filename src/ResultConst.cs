/*
 * Holds the result screen's scene id and title, plus messages for class changes, first-clear
 * rewards, newly opened floors and dungeons, and posts to Twitter or Facebook.
 */
using UnityEngine;

public class ResultConst
{
	public class Text
	{
		/// <summary>
		/// Takes six arguments: {0} leads the heading and {1} is the current class. {2} and {4}
		/// name two candidate classes, each with an indented line, {3} and {5}, beneath it.
		/// </summary>
		public const string CLASSCHANGE = "{0}クラスチェンジ!\n現在のクラス：{1}\n\n次のクラス候補：{2}\n  {3}\n次のクラス候補：{4}\n  {5}\n";
		public const string CLASSCHANGE_FINISH = "階級變換完成\n階級已變更為 < {0} >\n";
		public const string STAGECLEARBONUS    = "初次攻破獎勵！\n\n獲得{0}個結晶。";
		public const string FIND_NEW_FLOOR     = "發現新情報。\n\n{0}\n{1}樓已經可以進行探索。";
		/// <summary>
		/// The 4SNS variants are the post texts, with {0} the dungeon name and {1} the floor; the
		/// _AGAIN forms drop the first-clear wording.
		/// </summary>
		public const string FIND_NEW_FLOOR4SNS = "正在進行Infection遊戲。初次攻破{0}{1}樓！ #infection";
		public const string FIND_NEW_FLOOR4SNS_AGAIN = "正在進行Infection遊戲。{0}{1}樓過關了！ #infection";
		public const string FIND_NEW_DUNGEON       = "發現新情報。取得\n\n{0}的情報。";
		public const string FIND_NEW_DUNGEON4SNS   = "正在進行Infection遊戲。初次{0}全攻破 #infection";
		public const string FIND_NEW_DUNGEON4SNS_AGAIN = "正在進行Infection遊戲。{0}全部過關了！ #infection";
		
		public const string CLEARED_DUNGEON_NAME   = " {0} ";
		public const string PARAMETERUP_ARROW      = "→";
		
		/// <summary>
		/// The one-crystal reward is written into both the Twitter and the Facebook texts, so
		/// changing it means editing each.
		/// </summary>
		public const string TWITTER_UPLOAD_INFO = "張貼至Twitter可獲得1個結晶。\n\n要發佈嗎？";
		public const string TWITTER_UPLOAD_NOW  = "Twitter發佈中";
		public const string TWITTER_FINISH      = "已發佈至Twitter。\n\n取得1個結晶";
		public const string TWITTER_OFFLINE     = "發佈Twitter需與網路連線。";
		public const string TWITTER_DONT_LOGIN  = "無法登入Twitter。";

		public const string FACEBOOK_UPLOAD_INFO = "發佈至Facebook可獲得1個結晶。\n\n要發佈嗎？";
		public const string FACEBOOK_UPLOAD_NOW  = "發佈中。";
		public const string FACEBOOK_FINISH      = "已發佈至Facebook。\n\n獲得1個結晶";
		public const string FACEBOOK_OFFLINE     = "發佈Facebook需與網路連線。";
		public const string FACEBOOK_DONT_LOGIN  = "無法登入Facebook。";

		/// <summary>
		/// {0} takes the number of levels still needed; the trailing spaces are part of the string.
		/// </summary>
		public const string NEXT_CLASS_CHANGE    = "\n\n距離階級變換還需{0}級               ";

		public const string LABEL_GETTING_ITEM = "發現的寶物";
		public const string LABEL_GETTING_COIN = "得到的硬幣";
		public const string LABEL_GETTING_EXP  = "得到的EXP";
	}
	//画面ID
	public const int SCENE_ID = 8;
	public const string SCENE_NAME = "Result";	 
	public const string SCENE_TITLE = "探索結果";	 
}
