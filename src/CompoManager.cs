/*
 * The combining screen's shared rules for its parts: the chance of each extra power at the
 * player's combining level (Const.COMPO_EX_RANK).
 */
public class CompoManager
{
	private static CompoManager s_instance = new CompoManager();

	public static CompoManager instance { get { return s_instance; } }

	// その強さの拡張能力が付く確率（％）
	public int getExPowPercent( int iPow )
	{
		int iLevel = System.Math.Min( Player.instance.compoLevel, Const.COMPO_LEVEL_MAX );
		return Const.COMPO_EX_RANK[iLevel, iPow];
	}
}
