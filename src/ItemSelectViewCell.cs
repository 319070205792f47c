/*
 * One row of the shared list. A tap picks one more unit of the row, up to the number it holds,
 * then back to none; the count label shows picked over held.
 */
using UnityEngine;

public class ItemSelectViewCell : MonoBehaviour
{
	public UILabel m_labelName;
	public UILabel m_labelParam;
	public UILabel m_labelAttribute;
	public UILabel m_labelNum;
	public GameObject m_goSelected;
	public GameObject m_goNew;

	private ItemSelectView m_view;
	private ItemSelectViewCellData m_data;
	private int m_iItemNum = 1;

	public ItemSelectViewCellData data { get { return m_data; } }

	public void SetData( ItemSelectView view, ItemSelectViewCellData cellData )
	{
		m_view = view;
		m_data = cellData;
		m_labelName.text = cellData.m_strName;
		m_labelParam.text = cellData.m_strParam;
		m_labelAttribute.text = cellData.m_strAttribute;
		m_goNew.SetActive( false );
		SetSelectCount( 0 );
	}

	// 持っている数
	public void SetItemNum( int iNum )
	{
		m_iItemNum = iNum;
		SetSelectCount( m_data.m_iSelectCount );
	}

	public void SetNew( bool bNew ) { m_goNew.SetActive( bNew ); }

	public void SetSelectCount( int iCount )
	{
		m_data.m_iSelectCount = iCount;
		m_goSelected.SetActive( iCount > 0 );
		m_labelNum.text = m_iItemNum > 1 ? string.Format( Const.ITEM_COUNT_NUM_FORMAT, iCount, m_iItemNum ) : string.Empty;
	}

	// 行をタップ
	void OnClick()
	{
		if( !m_view.selectable ) return;
		SetSelectCount( ( m_data.m_iSelectCount + 1 ) % ( m_iItemNum + 1 ) );
		Util.PlaySEofDecision();
	}
}
