/*
 * The research lab's jobs run through the host: research with materials, sparkles and coin
 * combos with their special sparkles, filling the labs, the skill list and info, the research
 * challenges and the lab tutorial.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens the Laboratory scene from a save string and drives it with text commands. Labs
/// sit at metal (120, −160), plant (−190, 60) and virus (0, 200).
/// </summary>
public class LaboratoryTests
{
	private const string LAB = "step=12; ";	// チュートリアルの後

	// 中央の研究所を押して (x, y) まで引いて離す
	private static string Drag( Play play, int x, int y )
	{
		// The center lab is flagged as held after the press and released before the finger lifts,
		// so the lab under the lift point is the one chosen.
		return play.Do( "down 0 0", "msg CenterLabo OnPress true", "move " + x + " " + y, "msg CenterLabo OnPress false", "up" );
	}

	private static Transform[] Children( Play play, string strBase )
	{
		Transform t = play.Host.Find( strBase ).transform;
		// Snapshots the direct children in index order. The array does not follow later changes to
		// the hierarchy.
		return Enumerable.Range( 0, t.childCount ).Select( i => t.GetChild( i ) ).ToArray();
	}

	// 指を置いて、物を順にたどって離す
	private static string Swipe( Play play, Transform[] stars )
	{
		// Positions are rounded because commands take whole numbers. The first point becomes the
		// press and the rest become moves, so at least one object is needed.
		string[] points = stars.Select( t => (int)Math.Round( t.localPosition.x ) + " " + (int)Math.Round( t.localPosition.y ) ).ToArray();
		return play.Do( new[] { "down " + points[0] }.Concat( points.Skip( 1 ).Select( p => "move " + p ) ).Concat( new[] { "up" } ).ToArray() );
	}

	private static string Tap( Play play, Transform t )
	{
		// Truncates rather than rounds, unlike Swipe.
		return play.Do( "down " + (int)t.localPosition.x + " " + (int)t.localPosition.y, "up" );
	}

	private static void Shows( string shown, params string[] parts )
	{
		foreach( string s in parts ) Assert.Contains( s, shown );
	}

	// スキル習得の知らせを読んで閉じる
	private static void Announced( Play play, string strSkill )
	{
		// The notice appears after one frame. OK must close it before the next one can show.
		Assert.Contains( strSkill + "を習得した", play.Do( "run 1" ) );
		play.Do( "msg ButtonOK OnClick" );
	}

	/// <summary>
	/// Sums the counts of the five labs, types 0 to 4.
	/// </summary>
	private static int Twinkles( Play play ) { return Enumerable.Range( 0, 5 ).Sum( play.Player.GetTwinkleCount ); }

	[Fact]
	public void ResearchWithMaterialsAddsPricesAsExpDoubleForTheLabsOwnTypeAndFillsTheLabOnLevelUp()
	{
		Play play = new Play( "Laboratory", LAB + "items=1,1,2,26" );
		// Releasing over the metal lab opens its material list.
		string shown = Drag( play, 120, -160 );
		Shows( shown,
			"ItemSelectView/Caption: \"金屬素材研究\"",
			"Row0/Name: \"廢金屬\"" );

		// metal first: 廢金屬 ×2 (20, double), 石塊, then 火之草 (20, plant: single)
		shown = play.Do( "msg Row0 OnClick", "msg Row0 OnClick", "msg Row2 OnClick", "msg ListOK OnClick", "run 1" );
		// The three picks use up items 1, 1 and 2, leaving only 26.
		Assert.Equal( 100, play.Player.getResearchExp( Const.ITEM_TYPE_METAL ) );
		Assert.Equal( new[] { 26 }, play.Player.itemInvs.Select( x => x.id ) );
		Shows( shown,
			"MetalLab/Lv: \"Lv2\"",
			"MetalLab/Gauge: \"35%\"",
			"SkiraBase/LaboUp: [LaboUp]" );
		// level 2 holds 3 sparkles
		Assert.Equal( 3, Children( play, "KirakiraBase" ).Length );
		Assert.Equal( 3, play.Player.GetTwinkleCount( Const.ITEM_TYPE_METAL ) );

		// 從容I (metal 2) is announced once
		Announced( play, "研究の成果\\n\\n從容I" );
		// Five more frames bring no second notice.
		Assert.DoesNotContain( "MessageWindow: shown", play.Do( "run 5" ) );
	}

	[Fact]
	public void OnlyTheLabUnderTheFingerAtReleaseOpensAndAResearchBelowALevelAddsOneStar()
	{
		Play play = new Play( "Laboratory", LAB + "items=26" );
		// The drag passes over the metal lab but lifts elsewhere, so no list opens.
		play.Do( "down 0 0", "msg CenterLabo OnPress true", "move 120 -160", "move 40 100", "msg CenterLabo OnPress false", "up" );
		Assert.False( play.Host.Find( "ItemSelectView" ).activeSelf );
		// without the center lab held, no lab is chosen
		play.Do( "down -190 60", "msg CenterLabo OnPress false", "up" );
		Assert.False( play.Host.Find( "ItemSelectView" ).activeSelf );

		Assert.Contains( "\"植物素材研究\"", Drag( play, -190, 60 ) );
		// Half a level of exp shows the add effect at the plant lab and brings no sparkles.
		string shown = play.Do( "msg Row0 OnClick", "msg ListOK OnClick", "run 1" );
		Shows( shown,
			"PlantLab/Gauge: \"50%\"",
			"SkiraBase/LaboAdd: [LaboAdd] at (-190, 60, 0)" );
		Assert.Empty( Children( play, "KirakiraBase" ) );
		// The add effect is gone by 61 frames.
		Assert.Contains( "SkiraBase/LaboAdd: hidden", play.Do( "run 61" ) );
	}

	[Fact]
	public void SkillsLearnedBeforeOpeningAreNotAnnouncedAndTwoNewOnesComeOneAfterTheOther()
	{
		// metal 3, plant 2: 從容I, 野營I and 鍛鍊I are already learned
		Play play = new Play( "Laboratory", LAB + "research=250,20,0,0,0; items=5" );
		// Skills met by the saved research are not announced when the scene opens.
		Assert.DoesNotContain( "MessageWindow: shown", play.Do( "run 5" ) );

		// virus 2 learns 火焰I and 暗黑I
		Drag( play, 0, 200 );
		play.Do( "msg Row0 OnClick", "msg ListOK OnClick", "run 1" );
		// Two skills from one level-up come one after the other, each closed by OK.
		Announced( play, "火焰I" );
		Announced( play, "暗黑I" );
		Assert.DoesNotContain( "MessageWindow: shown", play.Do( "run 5" ) );
	}

	[Fact]
	public void ASwipeCollectsTheSparklesOnItsLineAndASecondWithoutANewOnePaysTheCombo()
	{
		// metal level 2 (2 coins a sparkle)
		Play play = new Play( "Laboratory", LAB + "research=20; twinkle=3,0,0,0,2" );
		play.Do( "run 20" );
		// Only sparkles within 100 of the metal lab are taken; the virus lab keeps its 2.
		Transform[] metal = Children( play, "KirakiraBase" ).Where( t => Vector3.Distance( t.localPosition, new Vector3( 120, -160 ) ) < 100 ).ToArray();
		Assert.Equal( 3, metal.Length );

		string shown = Swipe( play, metal );
		// Combo 3 at 2 coins a sparkle gives 6.
		Assert.Contains( "GetCoin/Label: \"Combo 3\\nCoin +6\"", shown );
		Assert.Equal( 2, Children( play, "KirakiraBase" ).Length );
		Assert.Equal( 0, play.Player.GetTwinkleCount( Const.ITEM_TYPE_METAL ) );
		Assert.Equal( 2, play.Player.GetTwinkleCount( Const.ITEM_TYPE_VIRUS ) );

		play.Do( "run 50" );
		// Coins are added only after the effect: none at 50 frames, all 6 at 70.
		Assert.Equal( 0, play.Player.coin );
		play.Do( "run 20" );
		Assert.Equal( 6, play.Player.coin );
		// a new combo starts from one
		Assert.Contains( "GetCoin/Label: \"Coin +1\"", Swipe( play, Children( play, "KirakiraBase" ).Take( 1 ).ToArray() ) );
	}

	[Fact]
	public void AComboOfTenLeavesASpecialSparkleWhoseTapGivesTheLabsMaterialForTheMaterialChallenge()
	{
		// metal level 30 holds 10 sparkles, 30 coins each
		Play play = new Play( "Laboratory", LAB + "research=480000; twinkle=10" );
		play.Do( "run 20" );
		// A swipe over all ten gives combo 10. It leaves Special0 at the metal lab and clears the
		// combo challenge.
		string shown = Swipe( play, Children( play, "KirakiraBase" ) );
		Assert.Contains( "SkiraBase/Special0: [Special0] at (120, -160, 0)", shown );
		Assert.Equal( 1, play.Player.GetSpecialTwinkle( Const.ITEM_TYPE_METAL, 0 ) );
		Assert.Contains( "ResearchPerformance1/Button: [ClearChallenge]", shown );
		play.Do( "run 70" );
		// 10 sparkles at 30 coins each gives 300.
		Assert.Equal( 300, play.Player.coin );

		// The tap gives item 1, uses up the special and clears the material challenge.
		shown = Tap( play, Children( play, "SkiraBase" ).Single( t => t.name == "Special0" ) );
		Shows( shown,
			"SkiraBase/Special0: hidden",
			"ResearchPerformance2/Button: [ClearChallenge]" );
		Assert.Equal( new[] { 1 }, play.Player.itemInvs.Select( x => x.id ) );
		Assert.Equal( 0, play.Player.GetSpecialTwinkle( Const.ITEM_TYPE_METAL, 0 ) );
	}

	[Fact]
	public void SavedSpecialSparklesComeBackAndOneTapTakesOne()
	{
		// two of plant's rank 1 (combo 20): 黑暗之草
		Play play = new Play( "Laboratory", LAB + "specialTwinkle=0,0,0,0,0,0,2" );
		// The seventh entry of the saved specials brings back two plant rank 1 specials.
		Transform[] specials = Children( play, "SkiraBase" );
		Assert.Equal( 2, specials.Length );
		Tap( play, specials[0] );
		Assert.Equal( new[] { 7 }, play.Player.itemInvs.Select( x => x.id ) );
		Assert.Equal( 1, play.Player.GetSpecialTwinkle( Const.ITEM_TYPE_PLANT, 1 ) );
		// not while the list is open
		play.Do( "send OnSkillWindow" );
		Tap( play, specials[1] );
		Assert.Single( play.Player.itemInvs );
	}

	[Fact]
	public void OpeningAfterTimeAwayGivesOneSparklePerFull300SecondsUpToTheCapacity()
	{
		// 1000 seconds away holds three full 300-second spans: 3 sparkles.
		string strAgo = "twinkleTime=" + DateTime.Now.AddSeconds( -1000 ).ToString( "yyyy-MM-dd HH:mm:ss" );
		Play play = new Play( "Laboratory", LAB + strAgo );
		Assert.Equal( 3, Twinkles( play ) );
		Assert.Equal( 3, Children( play, "KirakiraBase" ).Length );

		// level 1 labs hold 2 each
		play = new Play( "Laboratory", LAB + "twinkleTime=2000-01-01 00:00:00" );
		// A long absence is capped at 10, five labs holding 2 each. Pause and resume add none
		// beyond that.
		Assert.Equal( 10, Twinkles( play ) );
		play.Do( "pause", "resume", "run 1" );
		Assert.Equal( 10, Children( play, "KirakiraBase" ).Length );

		// during the tutorial the labs start empty
		play = new Play( "Laboratory", "step=11; twinkle=2,2; twinkleTime=2000-01-01 00:00:00" );
		Assert.Equal( 0, Twinkles( play ) );
	}

	[Fact]
	public void WhileOpenASparkleComesEvery8Seconds()
	{
		Play play = new Play( "Laboratory", LAB );
		play.Do( "run 1" );
		Assert.Equal( 0, Twinkles( play ) );
		// Real time is waited past the 8-second interval, so this test takes over eight seconds.
		System.Threading.Thread.Sleep( 8200 );
		Assert.Contains( "KirakiraBase/Sparkle: [Sparkle]", play.Do( "run 1" ) );
		play.Do( "run 30" );
		// The new sparkle is counted once the following frames have run.
		Assert.Equal( 1, Twinkles( play ) );
	}

	[Fact]
	public void FillNowSpendsFiveCrystalsAndFillsEveryLab()
	{
		Play play = new Play( "Laboratory", LAB + "crystal=12; twinkle=1" );
		play.Do( "send OnTimeCrunch" );
		Assert.Contains( "使用5個結晶", play.Do( "run 1" ) );
		play.Do( "msg ButtonYes OnClick", "run 1" );
		// 12 crystals less 5 leave 7, and the spent 5 are counted.
		Assert.Equal( 7, play.Player.exCoin );
		Assert.Equal( 5, play.Player.m_iTimeCrunchConsumption );
		Assert.Equal( 10, Twinkles( play ) );
		Assert.Equal( 10, Children( play, "KirakiraBase" ).Length );

		// With every lab full, the fill only shows a message and spends nothing.
		play.Do( "send OnTimeCrunch" );
		Assert.Contains( "目前研究成果已達最大值", play.Do( "run 1" ) );
		play.Do( "msg ButtonOK OnClick", "run 1" );
		Assert.Equal( 7, play.Player.exCoin );
	}

	[Fact]
	public void FillNowWithTooFewCrystalsSuggestsTheStoreAndNoSpendsNothing()
	{
		Play play = new Play( "Laboratory", LAB + "crystal=4" );
		play.Do( "send OnTimeCrunch", "run 1", "msg ButtonYes OnClick" );
		// With 4 crystals, Yes leads to the shortage question.
		Assert.Contains( "需要的結晶數量不足", play.Do( "run 1" ) );
		play.Do( "msg ButtonNo OnClick", "run 2" );
		// asked again once the store is closed
		Assert.Contains( "使用5個結晶", play.Do( "run 1" ) );
		play.Do( "msg ButtonNo OnClick", "run 2" );
		Assert.Equal( 4, play.Player.exCoin );
		Assert.Equal( 0, Twinkles( play ) );
	}

	[Fact]
	public void TheSkillListShowsEachKindsLearnedSkillsAndItsNextOneGreyed()
	{
		Play play = new Play( "Laboratory", LAB + "research=20" );
		string shown = play.Do( "send OnSkillWindow" );
		// 從容I learned, 從容II greyed; then each other kind's first one greyed
		Shows( shown, "Row0/Name: \"從容I : 装備SP 1\"", "Row0/Attribute: \"探索所需時間減少5%\"",
			"Row1/Name: \"[666666]從容II : 装備SP 2\"", "Row1/Attribute: \"[666666]？？？？\"",
			"Row2/Param: \"[666666]必要Lv：植物 2, \"", "Row6/Param: \"[666666]必要Lv：金屬 2, 病毒 2, \"",
			"Row9/Name: \"[666666]暗黑I : 装備SP 1\"" );
		// The list holds ten rows, Row0 to Row9.
		Assert.DoesNotContain( "Row10", shown );
		Assert.Contains( "ItemSelectView: hidden", play.Do( "msg ListClose OnClick", "run 1" ) );
	}

	[Fact]
	public void HoldingASkillButtonShowsItsCurrentAndNextSkill()
	{
		Play play = new Play( "Laboratory", LAB + "research=20" );
		// While held, the info hides the metal lab. Releasing shows the lab again and hides the
		// info.
		Shows( play.Do( "msg Skill1 OnPress true" ), "NowInfo/SkillName/Label: \"從容I\"", "NowInfo/SPLabel: \"SP 1\"",
			"NowInfo/SkillNeed/Label: \"金屬 2, \"", "NextInfo/SkillName/Label: \"從容II\"", "Laboratory/MetalLab: hidden" );
		Shows( play.Do( "msg Skill1 OnPress false" ), "Laboratory/InfoWindow: hidden", "Laboratory/MetalLab: at" );

		Shows( play.Do( "msg Skill2 OnPress true" ), "NowInfo/SkillName/Label: \"未習得\"", "NextInfo/SkillName/Label: \"野營I\"" );
		// An unlearned skill has no requirement line.
		Assert.False( play.Host.Find( "NowInfo/SkillNeed" ).activeSelf );

		play = new Play( "Laboratory", LAB + "research=480000,0,0,480000" );
		// At full research the next slot shows MASTER.
		Shows( play.Do( "msg Skill1 OnPress true" ), "NowInfo/SkillName/Label: \"從容III\"", "NextInfo/SkillName/Label: \"MASTER\"" );
	}

	[Fact]
	public void ChallengesShowTheirTextWhileHeldAndPayCrystalsOnceCleared()
	{
		Play play = new Play( "Laboratory", LAB + "challenge=0,1,0" );
		Shows( play.Do( "msg ResearchPerformance1 OnPress true" ), "Merit/Text: \"將[ff0000]10個[-]研究成果連線。\"", "Laboratory/Merit: at (-180, -260, 0)" );
		Assert.Contains( "Laboratory/Merit: hidden", play.Do( "msg ResearchPerformance1 OnPress false" ) );
		Assert.Equal( 0, play.Player.exCoin );

		// the cleared material challenge pays 3 and the next one follows
		play.Do( "down 0 -420", "msg ResearchPerformance2 OnPress true" );
		string shown = play.Do( "msg ResearchPerformance2 OnPress false", "up" );
		Assert.Contains( "Buttons/GetCrystal(Clone)/Count: \"×3\"", shown );
		Assert.Equal( 3, play.Player.exCoin );
		// After paying, the material challenge moves on to its next target.
		Assert.Equal( 2, play.Player.GetResearchPerformanceGetItem() );
		Assert.Contains( "ResearchPerformance2/Info: \"取得火之草\"", shown );
		// The crystal popup hides within 90 frames.
		Assert.Contains( "GetCrystal(Clone): hidden", play.Do( "run 90" ) );

		// the level challenge clears itself at metal level 5 and pays 2
		play = new Play( "Laboratory", LAB + "research=800" );
		// Metal level 5 clears the level challenge when the scene opens. Pressing it pays 2 and
		// shows the next target.
		Assert.Equal( 1, play.Player.GetResearchPerformanceLvUP() );
		play.Do( "msg ResearchPerformance3 OnPress true", "msg ResearchPerformance3 OnPress false", "run 1" );
		Assert.Equal( 2, play.Player.exCoin );
		Assert.Equal( "植物Lv5", play.Host.Find( "ResearchPerformance3/Info" ).GetComponent<UILabel>().text );

		// after the last one the panel shows the master sprite
		play = new Play( "Laboratory", LAB + "challenge=10" );
		// Past the last challenge the panel shows the master sprite, and holding it opens no text.
		Assert.Contains( "ResearchPerformance1/TextBase: [MASTER_2]", play.Out.ToString() );
		play.Do( "msg ResearchPerformance1 OnPress true" );
		Assert.False( play.Host.Find( "Merit" ).activeSelf );
	}

	// 会話を出して閉じる
	private static void Talk( Play play, Const.TUTORIAL_TEXT_ID id )
	{
		play.Do( "run 2" );
		// Two frames show the line. Its text must start with the tutorial entry, then a click
		// closes it.
		Assert.StartsWith( Const.TUTORIAL_TEXT_SET[(int)id].strText, play.Host.Find( "TalkWindow/Text" ).GetComponent<UILabel>().text );
		play.Do( "msg TalkWindow OnClick" );
	}

	[Fact]
	public void TheLabTutorialRunsItsStepsThenLeavesForTheMenuAndMovesTheStepOn()
	{
		Play play = new Play( "Laboratory", "step=11; items=1" );
		// During the tutorial no way back home is shown.
		Assert.DoesNotContain( "BackHome", play.Out.ToString() );
		play.Do( "msg TalkWindow OnClick", "run 2" );
		// one sparkle, then three in a row
		Assert.Single( Children( play, "KirakiraBase" ) );
		play.Do( "down 0 200", "up" );
		foreach( Const.TUTORIAL_TEXT_ID id in new[] { Const.TUTORIAL_TEXT_ID.LABO_1, Const.TUTORIAL_TEXT_ID.LABO_2, Const.TUTORIAL_TEXT_ID.LABO_3 } ) Talk( play, id );
		// 22 frames bring the three sparkles for the swipe.
		play.Do( "run 22" );
		Swipe( play, Children( play, "KirakiraBase" ) );
		foreach( Const.TUTORIAL_TEXT_ID id in new[] { Const.TUTORIAL_TEXT_ID.LABO_4, Const.TUTORIAL_TEXT_ID.LABO_5, Const.TUTORIAL_TEXT_ID.LABO_add1 } ) Talk( play, id );

		// the other labs do not open; the drag to the metal lab does, and a pick is needed
		play.Do( "run 2" );
		Drag( play, -190, 60 );
		play.Do( "run 2" );
		// The plant drag opens nothing.
		Assert.False( play.Host.Find( "ItemSelectView" ).activeSelf );
		Drag( play, 120, -160 );
		play.Do( "run 1", "msg Row0 OnClick", "msg ListOK OnClick", "run 2" );
		// One item takes metal to level 2.
		Assert.Equal( 2, play.Player.getResearchLevel( Const.ITEM_TYPE_METAL ) );
		play.Do( "msg ButtonOK OnClick" );
		Talk( play, Const.TUTORIAL_TEXT_ID.LABO_add2 );
		Talk( play, Const.TUTORIAL_TEXT_ID.LABO_add3 );

		// the fill: 3 metal sparkles from the level-up and 2 in each other lab, swiped as one combo
		play.Do( "run 40" );
		// 3 metal sparkles and 2 in each of four other labs make 11.
		Assert.Equal( 11, Children( play, "KirakiraBase" ).Length );
		Swipe( play, Children( play, "KirakiraBase" ) );
		play.Do( "run 61" );
		Assert.Equal( 4 + 3 * 2 + 8, play.Player.coin );
		// The combo of 11 leaves Special0, and its tap gives one item.
		Tap( play, Children( play, "SkiraBase" ).Single( t => t.name == "Special0" ) );
		Assert.Single( play.Player.itemInvs );
		Talk( play, Const.TUTORIAL_TEXT_ID.LABO_add4 );

		// the combo challenge pays
		play.Do( "run 2", "msg ResearchPerformance1 OnPress true", "msg ResearchPerformance1 OnPress false" );
		// The combo challenge pays 5 crystals.
		Assert.Equal( 5, play.Player.exCoin );
		Talk( play, Const.TUTORIAL_TEXT_ID.LABO_8 );
		Talk( play, Const.TUTORIAL_TEXT_ID.LABO_9 );
		// The last talk leads to the Menu scene, and the save moves the step to the tutorial's
		// end.
		Assert.Contains( "scene: Menu", play.Do( "run 2" ) );
		Assert.Contains( "step=" + (int)Const.GAME_STEP.TUTORIAL_END + "\n", play.Saved );
	}
}
