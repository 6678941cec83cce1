/*
 * Wraps the Facebook SDK. Init and Login start a chain of callbacks: login success raises
 * Event_Login and asks for /me, which builds the user and asks for /me/permissions, which sets the
 * user's rights and asks for /me/friends, which rebuilds the friend list. Each step updates the
 * public state and debugTxt and raises its static event, and an error ends the chain with only a
 * debugTxt message. Feed gets write permission first when the loaded user lacks it, requests
 * report through the caller's delegate, and the liked flag is kept in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

/// <summary>
/// The game's Facebook wrapper: login, then the user, its permissions and its friends; feed, app
/// requests and the liked flag. Each step raises its static event.
/// </summary>
public class FacebookController : MonoBehaviour
{
	public enum Gender { UNKNOW, MALE, FEMALE }

	/// <summary>
	/// These events are static, so handlers attach to the class, not to one controller; Raise skips
	/// them when no handler is attached.
	/// </summary>
	public static event Action Event_Init;
	public static event Action Event_Login;
	public static event Action Event_LoginError;
	public static event Action Event_LoginWrite;
	public static event Action Event_LoginWriteError;
	public static event Action Event_Permissions;
	public static event Action Event_Friends;

	const string READ_SCOPE = "public_profile,user_friends";
	const string WRITE_SCOPE = "publish_actions";
	const string LIKED_KEY = "FacebookLiked";

	public Texture2D userTextureDefault;

	public bool isInitialized { get; private set; }
	public bool isUserDataLoaded { get; private set; }
	public bool isFriendsLoaded { get; private set; }
	public bool isFeedSend { get; private set; }
	public bool isRequestSend { get; private set; }
	/// <summary>
	/// This holds the status of the latest step and is overwritten by each later one.
	/// </summary>
	public string debugTxt { get; private set; } = "";
	public FacebookUser user { get; private set; }
	public List<FacebookUser> friendsList { get; private set; } = new List<FacebookUser>();
	public int friendsCount { get; private set; }
	public string friendsListString { get; private set; } = "";

	public bool IsLoggedIn { get { return FB.IsLoggedIn; } }
	/// <summary>
	/// Read from PlayerPrefs on each access; it is false until SetLiked(true), and LogOut leaves it
	/// as it is.
	/// </summary>
	public bool isLiked { get { return PlayerPrefs.GetInt(LIKED_KEY, 0) == 1; } }

	public void Init()
	{
		debugTxt = "Init ...";
		FB.Init(OnInit);
	}

	public void Login()
	{
		debugTxt = "Login ...";
		FB.Login(READ_SCOPE, OnLogin);
	}

	/// <summary>
	/// Clears the user and friend state but leaves isInitialized, isFeedSend and isRequestSend
	/// alone.
	/// </summary>
	public void LogOut()
	{
		FB.Logout();
		user = null;
		isUserDataLoaded = false;
		// A new list rather than Clear, so a list handed out earlier keeps its entries.
		friendsList = new List<FacebookUser>();
		friendsCount = 0;
		friendsListString = "";
		isFriendsLoaded = false;
		debugTxt = "LogOut";
	}

	public void SetLiked(bool value)
	{
		PlayerPrefs.SetInt(LIKED_KEY, value ? 1 : 0);
		debugTxt = "Liked " + value;
	}

	/// <summary>
	/// Asks for the publish permission first when the user lacks it; a refusal reports false.
	/// </summary>
	public void Feed(FeedBackDelegate callback, string link, string linkName, string linkCaption, string linkDescription, string picture)
	{
		// With no user loaded yet, the write login is asked for every time.
		if (user != null && user.isLoginWritePermissions)
		{
			PostFeed(callback, link, linkName, linkCaption, linkDescription, picture);
			return;
		}
		FB.Login(WRITE_SCOPE, delegate(FBResult result) {
			bool granted = result.Error == null;
			// When /me hasn't returned yet, the permission isn't recorded, so the next Feed asks
			// again.
			if (user != null)
			{
				user.SetPermissionsWrite(granted);
			}
			if (!granted)
			{
				debugTxt = "LoginWrite error: " + result.Error;
				Raise(Event_LoginWriteError);
				if (callback != null) callback(false);
				return;
			}
			debugTxt = "LoginWrite";
			Raise(Event_LoginWrite);
			PostFeed(callback, link, linkName, linkCaption, linkDescription, picture);
		});
	}

	public void AppRequest(AppRequestDelegate callback, string message)
	{
		FB.AppRequest(message, null, null, delegate(FBResult result) { OnAppRequest(callback, result); });
	}

	/// <summary>
	/// Invites the friends who don't play yet.
	/// </summary>
	public void AppRequestForInviting(AppRequestDelegate callback, string message, string title)
	{
		// Collects the ids of friends whose installed flag is false; before /me/friends has
		// loaded, the array is empty.
		List<string> ids = new List<string>();
		foreach (FacebookUser f in friendsList)
		{
			if (!f.installed)
			{
				ids.Add(f.id);
			}
		}
		FB.AppRequest(message, ids.ToArray(), title, delegate(FBResult result) { OnAppRequest(callback, result); });
	}

	private void OnInit()
	{
		isInitialized = true;
		debugTxt = "Init IsLoggedIn:" + IsLoggedIn;
		Raise(Event_Init);
	}

	private void OnLogin(FBResult result)
	{
		// Login fails on an error or when the SDK still reports that no one is logged in;
		// Cancelled changes only the message.
		if (result.Error != null || !FB.IsLoggedIn)
		{
			debugTxt = result.Cancelled ? "Login cancelled" : "Login error: " + result.Error;
			Raise(Event_LoginError);
			return;
		}
		debugTxt = "Login " + FB.UserId;
		Raise(Event_Login);
		// Starts the chain of /me, then /me/permissions, then /me/friends.
		FB.API("/me", OnMe);
	}

	private void OnMe(FBResult result)
	{
		if (result.Error != null)
		{
			debugTxt = "/me error: " + result.Error;
			return;
		}
		user = new FacebookUser(Json.Deserialize(result.Text) as Dictionary<string, object>);
		isUserDataLoaded = true;
		debugTxt = "User " + user.id;
		LoadPicture(user);
		FB.API("/me/permissions", OnPermissions);
	}

	private void OnPermissions(FBResult result)
	{
		if (result.Error != null)
		{
			debugTxt = "/me/permissions error: " + result.Error;
			return;
		}
		// Reads the first entry of the "data" array as the permission map; this runs only after
		// OnMe has set user.
		user.SetPermissions(Data(result)[0] as Dictionary<string, object>);
		debugTxt = "Permissions write:" + user.isLoginWritePermissions;
		Raise(Event_Permissions);
		FB.API("/me/friends", OnFriends);
	}

	private void OnFriends(FBResult result)
	{
		if (result.Error != null)
		{
			debugTxt = "/me/friends error: " + result.Error;
			return;
		}
		List<string> ids = new List<string>();
		// The list is replaced, not added to, so each reply rebuilds it from scratch.
		friendsList = new List<FacebookUser>();
		foreach (object o in Data(result))
		{
			FacebookUser f = new FacebookUser(o as Dictionary<string, object>);
			friendsList.Add(f);
			ids.Add(f.id);
			LoadPicture(f);
		}
		friendsCount = friendsList.Count;
		// For ids "1" and "2" this gives "1,2"; with no friends it gives "".
		friendsListString = string.Join(",", ids.ToArray());
		isFriendsLoaded = true;
		debugTxt = "Friends " + friendsCount;
		Raise(Event_Friends);
	}

	private void PostFeed(FeedBackDelegate callback, string link, string linkName, string linkCaption, string linkDescription, string picture)
	{
		FB.Feed(link, linkName, linkCaption, linkDescription, picture, delegate(FBResult result) {
			// Reflects only the latest feed post.
			isFeedSend = result.Error == null;
			debugTxt = isFeedSend ? "Feed sent" : "Feed error: " + result.Error;
			if (callback != null) callback(isFeedSend);
		});
	}

	private void OnAppRequest(AppRequestDelegate callback, FBResult result)
	{
		isRequestSend = result.Error == null;
		debugTxt = isRequestSend ? "Request sent" : "Request error: " + result.Error;
		if (callback != null) callback(isRequestSend);
	}

	private static void LoadPicture(FacebookUser u)
	{
		// The closure holds this user object, so a picture that arrives late still lands on it,
		// even after friendsList has been replaced; an error leaves the texture unchanged.
		FB.API("/" + u.id + "/picture", delegate(FBResult result) {
			if (result.Error == null) u.texture = result.Texture;
		});
	}

	private static List<object> Data(FBResult result)
	{
		// Expects a JSON object with a "data" array; a reply without that key makes the Dictionary
		// indexer throw KeyNotFoundException.
		return (Json.Deserialize(result.Text) as Dictionary<string, object>)["data"] as List<object>;
	}

	private static void Raise(Action e)
	{
		// The null check is needed because invoking an event that has no handlers throws
		// NullReferenceException.
		if (e != null) e();
	}
}
