/*
 * The host example: does the engine's part for one screen. `Host SCENE SAVEFILE` builds that
 * screen's objects as its scene would hold them, runs frames at Const.APP_FPS and reads commands
 * from standard input, one a line (README lists them). After each command it prints what changed
 * on the screen. A scene the project does not hold (the menu) is printed and ends the run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

public static class Program
{
	public static int Main( string[] args )
	{
		// With fewer than two arguments the program prints the usage with the known scene names
		// and exits with code 2.
		if( args.Length < 2 ) {
			Console.Error.WriteLine( "usage: Host SCENE SAVEFILE   (scenes: " + string.Join( ", ", Scenes.Names ) + ")" );
			return 2;
		}
		Console.OutputEncoding = Encoding.UTF8;
		// Pacing is on here, so frames keep to real time.
		Host host = new Host( args[0], args[1], Console.Out, true );
		string line;
		while( host.running && ( line = Console.ReadLine() ) != null ) host.Execute( line );
		return 0;
	}
}

public class Host
{
	private TextWriter m_out;
	/// <summary>
	/// When this flag is set, Frames sleeps so that frame n ends no earlier than n / APP_FPS
	/// seconds after start.
	/// </summary>
	private bool m_bPaced;
	private Stopwatch m_clock = Stopwatch.StartNew();
	private long m_lFrames;
	/// <summary>
	/// This holds each visible object's path and description from the last Print, so the next Print
	/// can report only differences.
	/// </summary>
	private Dictionary<string, string> m_shown = new Dictionary<string, string>();

	public GameObject screen { get; private set; }
	public bool running { get; private set; }

	// アプリの起動：保存を読み、シーンを作り、最初のフレームを回す
	public Host( string strScene, string strSaveFile, TextWriter output, bool bPaced )
	{
		m_out = output;
		m_bPaced = bPaced;
		// The save is opened and the player reloaded before Build, because builders read
		// Player.instance. For example, BuildCompo reads the first equipment.
		Engine.NewScene( strScene );
		PlayerPrefs.Open( strSaveFile );
		Player.Reload();
		screen = Scenes.Build( strScene );
		running = true;
		// One frame runs before the first Print, so the first listing shows the state after one
		// frame has run.
		Frames( 1 );
		Print();
	}

	public void Execute( string strLine )
	{
		// Passing a null separator array splits on any whitespace, and empty entries are dropped.
		string[] w = strLine.Trim().Split( (char[])null, StringSplitOptions.RemoveEmptyEntries );
		// Blank lines, lines starting with "#", and anything after the run has stopped are skipped
		// without echo.
		if( !running || w.Length == 0 || w[0].StartsWith( "#" ) ) return;
		m_out.WriteLine( "> " + strLine.Trim() );
		switch( w[0] ) {
		case "run": Frames( w.Length > 1 ? int.Parse( w[1] ) : 1 ); break;
		// send goes straight to the screen root without Message's hidden and disabled checks.
		case "send": Send( screen, w[1], w.Length > 2 ? w[2] : null ); break;
		case "msg": Message( w[1], w[2], w.Length > 3 ? w[3] : null ); break;
		case "down": Finger( w, true ); break;
		case "move": Finger( w, true ); break;
		// up releases the pointer at its last position and runs one frame for the release.
		case "up": Engine.SetPointer( Input.mousePosition, false ); Frames( 1 ); break;
		case "pause": Engine.Pause( true ); break;
		case "resume": Engine.Pause( false ); break;
		case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
		case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
		// quit and unknown commands return before Print, so nothing changed is listed for them.
		case "quit": running = false; return;
		default: m_out.WriteLine( "unknown command: " + w[0] ); return;
		}
		Print();
	}

	// 指（UI 座標、画面の中央が原点）を置く・動かす
	private void Finger( string[] w, bool bHeld )
	{
		// Input is in UI coordinates centred on the screen. On a 640 x 960 screen, "down 0 0"
		// becomes (320, 480).
		Vector3 v = new Vector3( float.Parse( w[1] ) + Screen.width * 0.5f, float.Parse( w[2] ) + Screen.height * 0.5f );
		Engine.SetPointer( v, bHeld );
		Frames( 1 );
	}

	public void Frames( int iCount )
	{
		// The loop stops early once running is false, for example after a scene request.
		for( int i = 0; i < iCount && running; i++ ) {
			Engine.Tick( 1f / Const.APP_FPS );
			m_lFrames++;
			// A requested scene is printed and ends the run.
			if( Engine.requestedLevel != null ) {
				m_out.WriteLine( "scene: " + Engine.requestedLevel );
				running = false;
			}
			// 実時間に合わせる
			long lWait = m_lFrames * 1000 / Const.APP_FPS - m_clock.ElapsedMilliseconds;
			if( m_bPaced && lWait > 0 ) System.Threading.Thread.Sleep( (int)lWait );
		}
	}

	// 名前の付いた物へ。隠れている物や押せないボタンには届かない
	private void Message( string strName, string strMethod, string strArg )
	{
		// Find prefers a visible match, so "hidden" is reported only when every match is hidden.
		GameObject go = Find( strName );
		if( go == null ) { m_out.WriteLine( strName + ": no such object" ); return; }
		if( !go.activeInHierarchy ) { m_out.WriteLine( strName + ": hidden" ); return; }
		Collider coll = go.GetComponent<Collider>();
		if( coll != null && !coll.enabled ) { m_out.WriteLine( strName + ": disabled" ); return; }
		Send( go, strMethod, strArg );
	}

	// 受け手のメソッドの引数の型に合わせて値を作る
	private void Send( GameObject go, string strMethod, string strArg )
	{
		object arg = null;
		if( strArg != null ) {
			foreach( MonoBehaviour b in Behaviours( go ) ) {
				// The loop walks from each behaviour's own type up to MonoBehaviour and looks only
				// at methods declared on each level. A one-parameter match converts the text, and
				// a non-null arg stops further lookups. With no match, arg stays null.
				for( Type t = b.GetType(); t != typeof( MonoBehaviour ) && arg == null; t = t.BaseType ) {
					MethodInfo m = t.GetMethod( strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
					if( m != null && m.GetParameters().Length == 1 ) arg = Arg( m.GetParameters()[0].ParameterType, strArg );
				}
			}
		}
		go.SendMessage( strMethod, arg );
	}

	private object Arg( Type type, string s )
	{
		if( type == typeof( int ) ) return int.Parse( s );
		if( type == typeof( bool ) ) return bool.Parse( s );
		// The index is the number after the colon, so "item:2" picks itemInvs[2]. Without a colon,
		// IndexOf gives -1 and the whole string is parsed, so "2" works too.
		if( type == typeof( ItemInv ) ) return Player.instance.itemInvs[int.Parse( s.Substring( s.IndexOf( ':' ) + 1 ) )];
		if( type == typeof( EquipInv ) ) return Player.instance.equipInvs[int.Parse( s.Substring( s.IndexOf( ':' ) + 1 ) )];
		// Any other type is taken as an object name. It returns the GameObject itself, null when
		// nothing matches, or the object's component of that type.
		GameObject go = Find( s );
		if( type == typeof( GameObject ) || go == null ) return go;
		return go.GetComponent( type );
	}

	private static List<MonoBehaviour> Behaviours( GameObject go )
	{
		List<MonoBehaviour> list = new List<MonoBehaviour>();
		foreach( MonoBehaviour b in Engine.Behaviours() ) if( b.gameObject == go ) list.Add( b );
		return list;
	}

	// 名前か "a/b" のパス。見えている物を先に
	public GameObject Find( string strName )
	{
		GameObject hidden = null;
		foreach( KeyValuePair<string, GameObject> kv in All() ) {
			// A name matches an exact path or the last segments of a path. For example, "Retry"
			// matches "Compo/CompoShow/SceneC/Retry".
			if( kv.Key == strName || kv.Key.EndsWith( "/" + strName ) ) {
				if( kv.Value.activeInHierarchy ) return kv.Value;
				// The first hidden match is kept as a fallback, and the search continues in case a
				// visible one follows.
				hidden = hidden ?? kv.Value;
			}
		}
		return hidden;
	}

	private static List<KeyValuePair<string, GameObject>> All()
	{
		List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
		// Every root, including the separate shared windows and prefabs, starts its own path.
		foreach( GameObject go in Engine.roots ) Walk( go.transform, go.name, list );
		return list;
	}

	private static void Walk( Transform t, string strPath, List<KeyValuePair<string, GameObject>> list )
	{
		list.Add( new KeyValuePair<string, GameObject>( strPath, t.gameObject ) );
		Dictionary<string, int> seen = new Dictionary<string, int>();
		for( int i = 0; i < t.childCount; i++ ) {
			string n = t.GetChild( i ).name;
			// Repeated sibling names get numbered paths. Three children named "Label" become
			// ".../Label", ".../Label#2" and ".../Label#3", so each path stays unique.
			seen[n] = seen.ContainsKey( n ) ? seen[n] + 1 : 1;
			Walk( t.GetChild( i ), strPath + "/" + n + ( seen[n] > 1 ? "#" + seen[n] : string.Empty ), list );
		}
	}

	// 見えている物の、前回から変わったところを出す
	private void Print()
	{
		Dictionary<string, string> now = new Dictionary<string, string>();
		foreach( KeyValuePair<string, GameObject> kv in All() ) {
			if( kv.Value.activeInHierarchy ) now[kv.Key] = Describe( kv.Value );
		}
		// On the first Print, objects with an empty description are skipped. This keeps the
		// initial listing to objects that have text, a sprite, alpha, a disabled state or a
		// position.
		bool bFirst = m_shown.Count == 0;
		foreach( KeyValuePair<string, string> kv in now ) {
			string old;
			// An entry is printed only when it is new or its description changed. An empty
			// description prints as "shown".
			if( m_shown.TryGetValue( kv.Key, out old ) && old == kv.Value ) continue;
			if( bFirst && kv.Value.Length == 0 ) continue;
			m_out.WriteLine( "  " + kv.Key + ( kv.Value.Length > 0 ? ": " + kv.Value : ": shown" ) );
		}
		foreach( string key in m_shown.Keys ) {
			int i = key.LastIndexOf( '/' );
			// An object is not reported as hidden when its parent was visible before and has now
			// gone, because the parent's own "hidden" line covers the whole subtree.
			bool bParentGone = i > 0 && m_shown.ContainsKey( key.Substring( 0, i ) ) && !now.ContainsKey( key.Substring( 0, i ) );
			if( !now.ContainsKey( key ) && !bParentGone ) m_out.WriteLine( "  " + key + ": hidden" );
		}
		m_shown = now;
	}

	private static string Describe( GameObject go )
	{
		List<string> parts = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		if( label != null && label.text.Length > 0 ) parts.Add( "\"" + label.text.Replace( "\n", "\\n" ) + "\"" );
		UISprite sprite = go.GetComponent<UISprite>();
		if( sprite != null && sprite.spriteName.Length > 0 ) parts.Add( "[" + sprite.spriteName + "]" );
		UIWidget widget = go.GetComponent<UIWidget>();
		UIPanel panel = go.GetComponent<UIPanel>();
		// A panel's alpha wins over a widget's. An object with neither counts as opaque.
		float fAlpha = panel != null ? panel.alpha : ( widget != null ? widget.alpha : 1f );
		// Alpha is reported only below 0.995, so values that round to 1.00 stay silent.
		if( fAlpha < 0.995f ) parts.Add( "alpha " + fAlpha.ToString( "0.00" ) );
		Collider coll = go.GetComponent<Collider>();
		if( coll != null && !coll.enabled ) parts.Add( "disabled" );
		// The position is listed only when it is not the origin, and it is local to the parent.
		if( go.transform.localPosition != Vector3.zero ) parts.Add( "at " + go.transform.localPosition );
		return string.Join( " ", parts );
	}
}
