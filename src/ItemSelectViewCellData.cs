/*
 * What one row of the shared list holds: the owned unit it stands for (material or equipment),
 * its id, how many units are picked, and its three texts.
 */
public class ItemSelectViewCellData
{
	public ItemInv itemInv;
	public EquipInv equipInv;
	public int m_iID;
	public int m_iSelectCount;
	public string m_strName = string.Empty;
	public string m_strParam = string.Empty;
	public string m_strAttribute = string.Empty;
}
