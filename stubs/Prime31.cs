/*
 * Stand-in for Prime31's Twitter and Facebook plug-ins for Android (a sign-in service, not
 * rebuilt): login always succeeds at once, permissions asked for are granted, and every post
 * is recorded in Posts instead of being sent. Only what the result screen calls is here.
 */
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class TwitterAndroid
	{
		private static bool s_bLoggedIn;
		// 投稿されたはずの文（代役の記録）
		public static List<string> Posts = new List<string>();

		public static void init( string consumerKey, string consumerSecret ) { }
		public static bool isLoggedIn() { return s_bLoggedIn; }
		public static void showLoginDialog() { s_bLoggedIn = true; }
		public static void postStatusUpdate( string status ) { Posts.Add( status ); }
	}

	public enum FacebookSessionDefaultAudience
	{
		None,
		OnlyMe,
		Friends,
		Everyone,
	}

	public static class FacebookAndroid
	{
		private static bool s_bSession;
		private static List<object> s_permissions = new List<object>();

		public static void init( bool printDebug ) { }
		public static bool isSessionValid() { return s_bSession; }

		public static void login()
		{
			s_bSession = true;
			FacebookManager.Fire( FacebookManager.sessionOpenedEvent );
		}

		public static void reauthorizeWithPublishPermissions( string[] permissions, FacebookSessionDefaultAudience audience )
		{
			foreach( string p in permissions ) if( !s_permissions.Contains( p ) ) s_permissions.Add( p );
			FacebookManager.Fire( FacebookManager.reauthorizationSucceededEvent );
		}

		public static List<object> getSessionPermissions() { return new List<object>( s_permissions ); }
	}

	public class Facebook
	{
		public static Facebook instance = new Facebook();
		// 投稿されたはずの文（代役の記録）
		public List<string> Posts = new List<string>();

		public void postMessage( string message, Action<string, object> completionHandler )
		{
			Posts.Add( message );
			completionHandler( null, message );
		}
	}

	public static class FacebookManager
	{
		public static Action<object> graphRequestCompletedEvent;
		public static Action sessionOpenedEvent;
		public static Action reauthorizationSucceededEvent;

		internal static void Fire( Action a ) { if( a != null ) a(); }
	}

	public static class Utils
	{
		public static void logObject( object obj ) { UnityEngine.Debug.Log( obj ); }
	}
}
