/*
 * Stand-in for the store's in-app billing (not a store): every purchase answers unpaid, so no
 * crystal is ever sold. Only a test's own call to AnswerPaid may make it answer paid.
 */
using System;

public static class StoreBilling
{
	private static bool s_bPaid;

	// 購入を求め、結果（支払い済みか）を返す
	public static void Purchase( string strProductId, Action<bool> onResult )
	{
		onResult( s_bPaid );
	}

	// テストだけが呼ぶ
	public static void AnswerPaid( bool bPaid )
	{
		s_bPaid = bPaid;
	}
}
