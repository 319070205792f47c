/*
 * Stand-in for the Unity engine (not the engine itself): the object model, a frame loop that
 * runs the scripts the way the engine does, deferred Destroy, Instantiate, SendMessage, input,
 * time, Resources, level loading and a PlayerPrefs store kept in a file. Only what the game
 * calls is here; Engine is the stand-in's own side, driven by the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_strName = string.Empty;
		internal bool m_bDestroyed;

		public virtual string name { get { return m_strName; } set { m_strName = value; } }

		// 複製（子とコンポーネントも、中の参照は複製側へ付け替え）
		public static Object Instantiate( Object original )
		{
			GameObject go = original as GameObject ?? ( (Component)original ).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree( go, map );
			clone.name = go.name + "(Clone)";
			foreach( Object o in map.Values ) {
				if( !( o is Component ) || o is Transform ) continue;
				for( Type t = o.GetType(); t != typeof( Object ); t = t.BaseType ) {
					foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
						Object v = f.GetValue( o ) as Object;
						if( (object)v != null && map.ContainsKey( v ) ) f.SetValue( o, map[v] );
					}
				}
			}
			return original is GameObject ? clone : map[original];
		}

		private static GameObject CloneTree( GameObject src, Dictionary<Object, Object> map )
		{
			GameObject dst = new GameObject( src.name );
			dst.m_bActive = src.m_bActive;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localScale = src.transform.localScale;
			dst.transform.localRotation = src.transform.localRotation;
			foreach( Component c in src.m_components ) {
				if( c is Transform ) continue;
				// MemberwiseClone copies every field, private ones included, and leaves lists and
				// arrays shared with the original. Unity copies only serialized fields and gives
				// the clone its own copies of them.
				Component copy = (Component)c.MemberwiseClone();
				copy.m_gameObject = dst;
				if( copy is MonoBehaviour ) ( (MonoBehaviour)copy ).m_bStarted = false;
				dst.m_components.Add( copy );
				map[c] = copy;
			}
			for( int i = 0; i < src.transform.childCount; i++ ) {
				CloneTree( src.transform.GetChild( i ).gameObject, map ).transform.parent = dst.transform;
			}
			return dst;
		}

		// 破棄はフレームの最後
		public static void Destroy( Object obj )
		{
			if( (object)obj != null ) Engine.s_destroyList.Add( obj );
		}

		// 破棄済みは null と等しい
		public static bool operator ==( Object a, Object b )
		{
			bool bANull = (object)a == null || a.m_bDestroyed;
			bool bBNull = (object)b == null || b.m_bDestroyed;
			if( bANull || bBNull ) return bANull && bBNull;
			return ReferenceEquals( a, b );
		}
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
		public static implicit operator bool( Object o ) { return o != null; }
		public override bool Equals( object o ) { return ReferenceEquals( this, o ); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_bActive = true;
		private Transform m_transform;

		public GameObject( string name = "New Game Object" )
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add( m_transform );
			Engine.s_roots.Add( this );
		}

		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_bActive; } }
		public bool activeInHierarchy { get { return m_bActive && ( m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy ); } }
		/// <summary>
		/// Only the flag changes here, and no OnEnable or OnDisable is sent, as Unity would send.
		/// </summary>
		public void SetActive( bool bActive ) { m_bActive = bActive; }

		public T GetComponent<T>() where T : class
		{
			foreach( Component c in m_components ) if( c is T ) return c as T;
			return null;
		}

		public Component GetComponent( Type type )
		{
			foreach( Component c in m_components ) if( type.IsInstanceOfType( c ) ) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs here, while Unity calls Awake on a new component at once. The next
			// Tick gives it Start.
			T c = new T();
			c.m_gameObject = this;
			m_components.Add( c );
			return c;
		}

		// 名前でメソッドを呼ぶ（private も。引数なしのメソッドには引数を渡さない）
		public void SendMessage( string methodName, object value = null )
		{
			// A method name that no script has is ignored silently here, while Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach( Component c in m_components.ToArray() ) {
				if( !( c is MonoBehaviour ) ) continue;
				for( Type t = c.GetType(); t != typeof( MonoBehaviour ); t = t.BaseType ) {
					MethodInfo m = t.GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
					if( m == null ) continue;
					Engine.Invoke( m, c, m.GetParameters().Length == 0 ? null : new object[] { value } );
					break;
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return transform.GetComponentInChildren<T>(); }
		public void SendMessage( string methodName, object value = null ) { m_gameObject.SendMessage( methodName, value ); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bStarted;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	// 音は鳴らさず、鳴らした物の名前を記録する
	public class AudioSource : Behaviour
	{
		public static List<string> played = new List<string>();

		public static void PlayClipAtPoint( AudioClip clip, Vector3 position ) { played.Add( clip.name ); }
	}

	public class Transform : Component
	{
		private Transform m_parent;
		private List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_parent; }
			set {
				// The local values are kept as they are, so the world position can change. Unity's
				// parent setter keeps the world position instead.
				if( m_parent != null ) m_parent.m_children.Remove( this );
				else Engine.s_roots.Remove( gameObject );
				m_parent = value;
				if( m_parent != null ) m_parent.m_children.Add( this );
				else Engine.s_roots.Add( gameObject );
			}
		}

		public int childCount { get { return m_children.Count; } }
		public Transform GetChild( int index ) { return m_children[index]; }

		// "a/b" のパスで子を探す。無ければ null
		public Transform Find( string path )
		{
			Transform t = this;
			foreach( string strName in path.Split( '/' ) ) {
				t = t.m_children.Find( c => c.name == strName );
				if( t == null ) return null;
			}
			return t;
		}
		public Transform FindChild( string path ) { return Find( path ); }

		// 自分から深さ優先、非アクティブは除く
		public new T GetComponentInChildren<T>() where T : class
		{
			if( !gameObject.activeInHierarchy ) return null;
			T c = gameObject.GetComponent<T>();
			if( c != null ) return c;
			foreach( Transform child in m_children ) {
				c = child.GetComponentInChildren<T>();
				if( c != null ) return c;
			}
			return null;
		}

		// 親をたどった位置（UI 座標）
		public Vector3 position
		{
			get {
				if( m_parent == null ) return localPosition;
				Vector3 s = m_parent.lossyScale;
				// The child's offset is turned only by the direct parent's local rotation. Unity
				// also applies every higher ancestor's rotation, so results differ under a rotated
				// grandparent.
				Vector3 p = m_parent.localRotation * new Vector3( localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z );
				return m_parent.position + p;
			}
		}
		public Vector3 lossyScale
		{
			get {
				Vector3 s = m_parent == null ? Vector3.one : m_parent.lossyScale;
				return new Vector3( s.x * localScale.x, s.y * localScale.y, s.z * localScale.z );
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0f ); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z = 0f ) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
		public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
		public static Vector3 down { get { return new Vector3( 0, -1, 0 ); } }
		public static Vector3 right { get { return new Vector3( 1, 0, 0 ); } }
		public static Vector3 back { get { return new Vector3( 0, 0, -1 ); } }

		public float magnitude { get { return Magnitude( this ); } }
		public static float Magnitude( Vector3 v ) { return (float)Math.Sqrt( v.x * v.x + v.y * v.y + v.z * v.z ); }
		public static float Distance( Vector3 a, Vector3 b ) { return Magnitude( a - b ); }
		public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		// 2 ベクトルのなす角（度、符号なし）
		public static float Angle( Vector3 from, Vector3 to )
		{
			float d = Magnitude( from ) * Magnitude( to );
			if( d < 1e-15f ) return 0f;
			return (float)( Math.Acos( Math.Clamp( Dot( from, to ) / d, -1f, 1f ) ) * 180.0 / Math.PI );
		}

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float f ) { return new Vector3( a.x * f, a.y * f, a.z * f ); }
		public static Vector3 operator *( float f, Vector3 a ) { return a * f; }
		public static Vector3 operator /( Vector3 a, float f ) { return new Vector3( a.x / f, a.y / f, a.z / f ); }
		public static bool operator ==( Vector3 a, Vector3 b ) { return Magnitude( a - b ) < 1e-5f; }
		public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format( "({0:0.#}, {1:0.#}, {2:0.#})", x, y, z ); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			double r = angle * Math.PI / 360.0;
			Vector3 n = axis.magnitude > 0 ? axis / axis.magnitude : Vector3.zero;
			float s = (float)Math.Sin( r );
			return new Quaternion( n.x * s, n.y * s, n.z * s, (float)Math.Cos( r ) );
		}

		// ベクトルの回転
		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			Vector3 u = new Vector3( q.x, q.y, q.z );
			Vector3 t = 2f * Cross( u, v );
			return v + q.w * t + Cross( u, t );
		}
		private static Vector3 Cross( Vector3 a, Vector3 b )
		{
			return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x );
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sin( float f ) { return (float)Math.Sin( f ); }
		public static float Cos( float f ) { return (float)Math.Cos( f ); }
		public static float Abs( float f ) { return Math.Abs( f ); }
		public static int Abs( int i ) { return Math.Abs( i ); }
		public static int Min( int a, int b ) { return Math.Min( a, b ); }
		public static float Min( float a, float b ) { return Math.Min( a, b ); }
		public static float Max( float a, float b ) { return Math.Max( a, b ); }
		public static int Clamp( int v, int min, int max ) { return v < min ? min : ( v > max ? max : v ); }
		public static float Clamp( float v, float min, float max ) { return v < min ? min : ( v > max ? max : v ); }
		public static float Clamp01( float v ) { return Clamp( v, 0f, 1f ); }
		public static int RoundToInt( float f ) { return (int)Math.Round( f, MidpointRounding.ToEven ); }
		public static float Lerp( float a, float b, float t ) { return a + ( b - a ) * Clamp01( t ); }
	}

	public static class Random
	{
		private static System.Random s_random = new System.Random();
		// 最大値は含まない
		public static int Range( int min, int max ) { return max <= min ? min : s_random.Next( min, max ); }
		/// <summary>
		/// NextDouble stays below 1, so this float range never returns max. Unity's float
		/// Random.Range can return max.
		/// </summary>
		public static float Range( float min, float max ) { return min + (float)s_random.NextDouble() * ( max - min ); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.Error.WriteLine( message ); }
		public static void LogError( object message ) { Console.Error.WriteLine( "ERROR: " + message ); }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		Menu = 319,
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// 入力。マウス（指）の状態は Engine.SetPointer で与える
	public static class Input
	{
		internal static Vector3 s_v3Mouse;
		internal static bool s_bHeld, s_bDown, s_bUp;

		public static Vector3 mousePosition { get { return s_v3Mouse; } }
		public static bool GetMouseButton( int button ) { return button == 0 && s_bHeld; }
		public static bool GetMouseButtonDown( int button ) { return button == 0 && s_bDown; }
		public static bool GetMouseButtonUp( int button ) { return button == 0 && s_bUp; }
		// この端末にキーボードはない
		public static bool GetKey( KeyCode key ) { return false; }
		// この端末にタッチパネルはない（指はマウスとして来る）
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch( int index ) { throw new ArgumentOutOfRangeException( "index" ); }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName = string.Empty;
		// 読み込みは次のフレームの前に Engine が行う
		public static void LoadLevel( string name ) { Engine.s_strRequestedLevel = name; }
	}

	// Resources フォルダの中身。絵は無いので空の代わりを返す
	public static class Resources
	{
		public static T Load<T>( string path ) where T : Object, new()
		{
			// Any path gives a fresh object named by the path, while Unity's Resources.Load
			// returns null when nothing is at that path.
			T o = new T();
			o.name = path;
			return o;
		}
	}

	// 端末に残る設定。1 行 1 件 "key=value" のファイル
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> s_values = new Dictionary<string, string>();
		private static string s_strPath;

		public static void Open( string path )
		{
			s_strPath = path;
			s_values.Clear();
			if( path == null || !File.Exists( path ) ) return;
			foreach( string line in File.ReadAllLines( path ) ) {
				int i = line.IndexOf( '=' );
				if( i > 0 && !line.StartsWith( "#" ) ) s_values[line.Substring( 0, i ).Trim()] = line.Substring( i + 1 ).Trim();
			}
		}

		public static bool HasKey( string key ) { return s_values.ContainsKey( key ); }
		public static string GetString( string key, string defaultValue = "" ) { string v; return s_values.TryGetValue( key, out v ) ? v : defaultValue; }
		/// <summary>
		/// Ints are parsed from the stored text, so a number written by SetString reads back here.
		/// Unity keeps the types apart and returns the default.
		/// </summary>
		public static int GetInt( string key, int defaultValue = 0 ) { int i; return int.TryParse( GetString( key ), out i ) ? i : defaultValue; }
		public static void SetString( string key, string value ) { s_values[key] = value; }
		public static void SetInt( string key, int value ) { s_values[key] = value.ToString(); }

		public static void Save()
		{
			if( s_strPath == null ) return;
			List<string> lines = new List<string>();
			foreach( KeyValuePair<string, string> kv in s_values ) lines.Add( kv.Key + "=" + kv.Value );
			lines.Sort( StringComparer.Ordinal );
			File.WriteAllLines( s_strPath, lines );
		}
	}

	// 代役エンジンの側：シーンの根、フレームループ、指、中断
	public static class Engine
	{
		internal static List<GameObject> s_roots = new List<GameObject>();
		internal static List<Object> s_destroyList = new List<Object>();
		internal static string s_strRequestedLevel;

		public static IList<GameObject> roots { get { return s_roots; } }

		// 新しいシーン：前の物はすべて捨てる
		public static void NewScene( string strLevel )
		{
			s_roots.Clear();
			s_destroyList.Clear();
			s_strRequestedLevel = null;
			Application.loadedLevelName = strLevel;
			Input.s_bHeld = Input.s_bDown = Input.s_bUp = false;
			// Time.time restarts at zero with each scene, unlike Unity, where it counts from the
			// start of the game.
			Time.time = 0;
		}

		// シーンに置かない（プレハブ）
		public static GameObject AsPrefab( GameObject go )
		{
			s_roots.Remove( go );
			return go;
		}

		// 求められたシーン名（無ければ null）
		public static string requestedLevel { get { return s_strRequestedLevel; } }

		public static void SetPointer( Vector3 v3Screen, bool bHeld )
		{
			Input.s_v3Mouse = v3Screen;
			Input.s_bDown = bHeld && !Input.s_bHeld;
			Input.s_bUp = !bHeld && Input.s_bHeld;
			Input.s_bHeld = bHeld;
		}

		// 1 フレーム：Start をまだのものに、次に Update、最後に破棄
		public static void Tick( float fDelta )
		{
			// Only Start and Update are called here. Awake, OnEnable, LateUpdate and OnDestroy
			// never run, though Unity calls them.
			Time.deltaTime = fDelta;
			Time.time += fDelta;
			List<MonoBehaviour> list = Behaviours();
			foreach( MonoBehaviour b in list ) {
				if( b.m_bStarted || !IsLive( b ) ) continue;
				b.m_bStarted = true;
				Call( b, "Start" );
			}
			foreach( MonoBehaviour b in list ) {
				if( b.m_bStarted && IsLive( b ) ) Call( b, "Update" );
			}
			foreach( Object o in s_destroyList ) Remove( o );
			s_destroyList.Clear();
			Input.s_bDown = Input.s_bUp = false;
		}

		public static void Pause( bool bPause )
		{
			// 物ごとに一度（SendMessage はその物のスクリプトすべてに届く）
			HashSet<GameObject> sent = new HashSet<GameObject>();
			foreach( MonoBehaviour b in Behaviours() ) {
				if( IsLive( b ) && sent.Add( b.gameObject ) ) b.SendMessage( "OnApplicationPause", bPause );
			}
		}

		public static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach( GameObject go in s_roots.ToArray() ) Collect( go.transform, list );
			return list;
		}

		private static void Collect( Transform t, List<MonoBehaviour> list )
		{
			foreach( Component c in t.gameObject.m_components ) if( c is MonoBehaviour ) list.Add( (MonoBehaviour)c );
			for( int i = 0; i < t.childCount; i++ ) Collect( t.GetChild( i ), list );
		}

		private static bool IsLive( MonoBehaviour b )
		{
			return !b.m_bDestroyed && b.enabled && !b.gameObject.m_bDestroyed && b.gameObject.activeInHierarchy;
		}

		private static void Call( MonoBehaviour b, string strMethod )
		{
			for( Type t = b.GetType(); t != typeof( MonoBehaviour ); t = t.BaseType ) {
				MethodInfo m = t.GetMethod( strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
				if( m != null ) { Invoke( m, b, null ); return; }
			}
		}

		// スクリプトの例外はそのまま伝える
		internal static void Invoke( MethodInfo m, object target, object[] args )
		{
			try { m.Invoke( target, args ); }
			catch( TargetInvocationException e ) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture( e.InnerException ).Throw(); }
		}

		private static void Remove( Object o )
		{
			GameObject go = o as GameObject;
			if( (object)go == null ) {
				Component c = (Component)o;
				c.m_bDestroyed = true;
				c.gameObject.m_components.Remove( c );
				return;
			}
			if( go.m_bDestroyed ) return;
			go.transform.parent = null;
			s_roots.Remove( go );
			MarkDestroyed( go );
		}

		private static void MarkDestroyed( GameObject go )
		{
			go.m_bDestroyed = true;
			foreach( Component c in go.m_components ) c.m_bDestroyed = true;
			for( int i = 0; i < go.transform.childCount; i++ ) MarkDestroyed( go.transform.GetChild( i ).gameObject );
		}
	}
}
