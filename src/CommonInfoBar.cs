/*
 * The shared info bar at the top of each screen: coins, crystals, party EXP and level, and the
 * back button that saves and leaves for the menu. It refreshes itself every frame unless a
 * screen turns that off to refresh at its own moments.
 */
using UnityEngine;

public class CommonInfoBar : MonoBehaviour
{
	public UILabel m_labelCoin;
	public UILabel m_labelExCoin;
	public UILabel m_labelExp;
	public UILabel m_labelLv;
	public GameObject m_goBackHome;

	private bool m_bAutoRefresh = true;

	// 始めに一度は出す（自動更新を止めた画面でも）
	void Start()
	{
		UpdateInfoBar();
	}

	void Update()
	{
		if( m_bAutoRefresh ) UpdateInfoBar();
	}

	public void UpdateInfoBar()
	{
		RefreshCoinData();
		RefreshExCoinData();
		RefreshExpData();
		RefreshLVData();
	}

	public void RefreshCoinData() { m_labelCoin.text = Const.COUNT_COIN_TEXT( Player.instance.coin ); }
	public void RefreshExCoinData() { m_labelExCoin.text = Const.COUNT_EXCOIN_TEXT( Player.instance.exCoin ); }
	public void RefreshExpData() { m_labelExp.text = Const.EXP_NAME + " " + Player.instance.exp; }
	public void RefreshLVData() { m_labelLv.text = Const.PARTY_LV_CAPTION + " " + Player.instance.noman.level; }
	public void SetAutoRefreshOff() { m_bAutoRefresh = false; }
	public void HideBackHome() { m_goBackHome.SetActive( false ); }
	public void ShowBackHome() { m_goBackHome.SetActive( true ); }

	// 戻るボタン
	void OnBackHome()
	{
		SceneManager.current.ChangeSceneMenu();
	}
}
