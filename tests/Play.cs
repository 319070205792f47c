/*
 * Test helper: runs one screen in the host, as the player would, from a save the test writes,
 * and gives back what the host printed.
 */
using System.IO;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public sealed class Play
{
	public readonly StringWriter Out = new StringWriter();
	public readonly Host Host;
	public readonly string SavePath = Path.GetTempFileName();

	public Play( string strScene, string strSave )
	{
		File.WriteAllText( SavePath, strSave.Replace( "; ", "\n" ) );
		Host = new Host( strScene, SavePath, Out, false );
	}

	// コマンドを順に実行し、その間に出た分を返す
	public string Do( params string[] commands )
	{
		int iStart = Out.GetStringBuilder().Length;
		foreach( string c in commands ) Host.Execute( c );
		return Out.ToString().Substring( iStart );
	}

	public Player Player { get { return Player.instance; } }
	public string Saved { get { return File.ReadAllText( SavePath ); } }
}
