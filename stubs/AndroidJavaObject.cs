// Stand-in for the Unity engine's bridge to Android, AndroidJavaClass and AndroidJavaObject. The activity
// behind UnityPlayer.currentActivity is a device with billing, ads and analytics services, which are not
// here: every call is logged, and the store starts no payment and never calls back.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		bool adsFree = false;
		bool notificationOn = true;

		public void Call( string methodName , params object[] args )
		{
			Debug.Log( "android: " + methodName + "(" + string.Join( ", " , args ) + ")" );

			if( methodName == "setAdsFree" ) adsFree = (bool) args[0];
			if( methodName == "setNotificationStatus" ) notificationOn = (bool) args[0];
		}

		public T Call<T>( string methodName , params object[] args )
		{
			Call( methodName , args );

			object answer = default( T );
			if( methodName == "internalGetServerTime" ) answer = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			if( methodName == "internalIsAdsFree" ) answer = adsFree;
			if( methodName == "isNotificationOn" ) answer = notificationOn;
			if( methodName == "CheckNetworkAccess" ) answer = true;
			return (T) answer;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass( string className )
		{
		}

		public T GetStatic<T>( string fieldName )
		{
			return (T) (object) currentActivity;
		}
	}
}
