/*
 * Sits on each screen's own GameObject. It holds the shared message system and list, one for
 * all screens, takes the screen's registration, leaves for the menu (the caller marks it; its own
 * Update, at the end of that frame, cleans up, saves and loads the menu scene) and runs the
 * crystal store: the pack list, the price question, the billing call and its answer.
 */
using UnityEngine;
using System.Linq;

public class SceneManager : MonoBehaviour
{
	/// <summary>
	/// These statics are set only by RegisterScene, so they hold the parts of whichever screen
	/// registered last and stay null until a screen registers.
	/// </summary>
	public static MessageSystem messageSystem;
	public static ItemSelectView itemSelectView;
	public static SceneManager current;			// 今の画面のもの

	// シーンにある共通部品
	public MessageSystem m_messageSystem;
	public ItemSelectView m_itemSelectView;

	private MainSceneBehaviour m_screen;

	/// <summary>
	/// The store goes IGNORE, SUGGEST, LIST, CHECK, RESULT and back to IGNORE. A no in SUGGEST or
	/// closing the list ends it early, and a no in CHECK returns to LIST.
	/// </summary>
	private enum RM_PHASE
	{
		IGNORE,
		SUGGEST,	// 購入するか確認中
		LIST,		// 一覧表示中
		CHECK,		// 値段の確認中
		RESULT,		// 結果表示中
	}
	private RM_PHASE m_rmPhase = RM_PHASE.IGNORE;
	/// <summary>
	/// This is the row picked in the list, kept from LIST until OnPurchased. It indexes both
	/// STORE_PRODUCT_ID and CRYSTAL_LABEL_ITEM.
	/// </summary>
	private int m_iPack;
	private bool m_bLeave;				// メニューへ戻る

	public void RegisterScene( MainSceneBehaviour screen )
	{
		m_screen = screen;
		messageSystem = m_messageSystem;
		itemSelectView = m_itemSelectView;
		current = this;
	}

	// 戻ることだけ記す。呼んだ側がこのフレームで変えた物も保存されるように
	public void ChangeSceneMenu() { m_bLeave = true; }

	public bool IsRMShopping() { return m_rmPhase != RM_PHASE.IGNORE; }

	// 結晶が足りないので購入をすすめる
	public void SuggestRMShopList()
	{
		CommonMessageWindow win = messageSystem.commonMessageWindow;
		win.SetSelectTypeYesNo( Const.COMMON_MESS_YES, Const.COMMON_MESS_NO );
		win.SetMessage( Const.INSUFFICIENT_CRYSTAL_INFO );
		win.BeginMessageWindow();
		m_rmPhase = RM_PHASE.SUGGEST;
	}

	// 結晶の一覧。選んだらすぐ確認する
	public void BeginRMShopList()
	{
		ItemSelectView list = itemSelectView;
		list.ClearItems();
		list.SetHideGameObject( gameObject );
		list.Begin( Const.BUY_CRYSTAL_LIST_TITLE, true, true );
		// Row i of CRYSTAL_LABEL_ITEM labels product i, so that table needs a row for every
		// product id. m_iID carries i back into m_iPack.
		for( int i = 0; i < Const.STORE_PRODUCT_ID.Length; i++ ) {
			ItemSelectViewCellData data = new ItemSelectViewCellData();
			data.m_iID = i;
			data.m_strName = Const.CRYSTAL_LABEL_ITEM[i, Const.CRYSTAL_LABEL_ITEM_CAPTION];
			data.m_strParam = Const.CRYSTAL_LABEL_ITEM[i, Const.CRYSTAL_LABEL_ITEM_INFO];
			data.m_strAttribute = Const.CRYSTAL_LABEL_ITEM[i, Const.CRYSTAL_LABEL_ITEM_PRICE];
			list.AddItem( data );
		}
		list.ItemReposition();
		m_rmPhase = RM_PHASE.LIST;
	}

	void Update()
	{
		// 片付けて、保存して、メニューへ
		if( m_bLeave ) {
			m_bLeave = false;
			if( m_screen != null ) m_screen.Cleanup();
			Player.instance.saving( true );
			Application.LoadLevel( MenuConst.SCENE_NAME );
			return;
		}
		if( m_rmPhase == RM_PHASE.IGNORE ) return;
		CommonMessageWindow win = messageSystem.commonMessageWindow;
		switch( m_rmPhase ) {
		case RM_PHASE.SUGGEST:
			if( !win.isRunning ) {
				if( win.IsSelectResultYES() ) BeginRMShopList();
				else m_rmPhase = RM_PHASE.IGNORE;
			}
			break;
		case RM_PHASE.LIST:
			// Only the first selected row is read. If the view closes with nothing picked, the
			// store ends.
			if( !itemSelectView.IsRunning() ) {
				m_rmPhase = RM_PHASE.IGNORE;
			} else if( itemSelectView.SelectedItemCount() > 0 ) {
				m_iPack = itemSelectView.GetSelectedItem( 0 ).m_iID;
				win.SetSelectTypeYesNo( Const.COMMON_MESS_YES, Const.COMMON_MESS_NO );
				win.SetMessage( string.Format( Const.CHECK_BUY_CRYSTAL_TEXT_FORMAT, PackPrice( m_iPack ), PackCount( m_iPack ) ) );
				win.BeginMessageWindow();
				m_rmPhase = RM_PHASE.CHECK;
			}
			break;
		case RM_PHASE.CHECK:
			if( !win.isRunning ) {
				// Clearing the pick means a no that returns to LIST waits for a new pick, instead
				// of reopening the same question the next frame.
				itemSelectView.ClearSelectItems();
				if( win.IsSelectResultYES() ) StoreBilling.Purchase( Const.STORE_PRODUCT_ID[m_iPack], OnPurchased );
				else m_rmPhase = RM_PHASE.LIST;
			}
			break;
		case RM_PHASE.RESULT:
			if( !win.isRunning ) {
				// The list closes once the result window is closed, whether or not the purchase
				// was paid.
				itemSelectView.End();
				m_rmPhase = RM_PHASE.IGNORE;
			}
			break;
		}
	}

	// 課金の結果
	private void OnPurchased( bool bPaid )
	{
		CommonMessageWindow win = messageSystem.commonMessageWindow;
		// A paid purchase adds the pack's crystal count, saves at once and refreshes the info bar.
		// In either case an OK window is shown, and RESULT waits for it to close.
		if( bPaid ) {
			Player.instance.addExCoin( PackCount( m_iPack ) );
			Player.instance.saving( true );
			messageSystem.commonInfoBar.UpdateInfoBar();
			win.SetMessage( string.Format( Const.CHECK_FINISH_BUY_CRYSTAL_TEXT_FORMAT, PackCount( m_iPack ) ) );
		} else {
			win.SetMessage( Const.FAILED_BUY_CRYSTAL_TEXT );
		}
		win.SetSelectTypeOK( Const.COMMON_MESS_OK );
		win.BeginMessageWindow();
		m_rmPhase = RM_PHASE.RESULT;
	}

	/// <summary>
	/// The count column must hold a plain integer, since int.Parse throws on anything else.
	/// </summary>
	private static int PackCount( int i ) { return int.Parse( Const.CRYSTAL_LABEL_ITEM[i, Const.CRYSTAL_LABEL_ITEM_COUNT] ); }

	// "¥ 1,000" から 1000
	private static int PackPrice( int i )
	{
		// Every digit in the label is joined before parsing, so separators and the currency sign
		// drop out. A label with no digits makes int.Parse throw.
		return int.Parse( new string( Const.CRYSTAL_LABEL_ITEM[i, Const.CRYSTAL_LABEL_ITEM_PRICE].Where( char.IsDigit ).ToArray() ) );
	}
}
