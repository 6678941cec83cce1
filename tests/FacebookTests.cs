/*
 * Runs the Facebook test screen and the Menu title's Facebook button against an account described
 * by a JSON file whose path goes into FACEBOOK_ACCOUNT. Ana builds that JSON with single quotes.
 * Account rewrites it into a fresh temp file, and LoggedIn loads the scene and presses Login.
 * Results are read from the "@@@TFB" lines of Engine.Log and from the text Engine.Screen returns.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	// Ana: her profile, two friends (bob plays, eva doesn't); publish is her publish_actions, grant whether asking for it is granted.
	static string Ana(int publish = 0, bool grant = true, string evaInstalled = "")
	{
		// evaInstalled is spliced in just before eva's closing brace. Passing ", 'installed':
		// true" makes her a player; by default she has no installed key and shows "installed:
		// False".
		return "{'user': {'id': '1001', 'username': 'ana', 'first_name': 'Ana', 'last_name': 'Ruiz', 'gender': 'female',"
			+ " 'locale': 'es_ES', 'age_range': {'min': 18, 'max': 21}, 'link': 'https://facebook.example/ana', 'timezone': 1,"
			+ " 'updated_time': '2014-05-02 10:20:30', 'devices': [{'os': 'Android', 'hardware': 'Nexus 5'}]},"
			+ " 'permissions': {'public_profile': 1, 'publish_actions': " + publish + "}, 'grant_publish': " + (grant ? "true" : "false") + ","
			+ " 'friends': [{'id': '1002', 'username': 'bob', 'gender': 'male', 'locale': 'en_US', 'installed': true,"
			+ " 'devices': [{'os': 'iOS', 'hardware': 'iPhone'}]}, {'id': '1003', 'username': 'eva', 'locale': 'fr_FR'" + evaInstalled + "}]}";
	}

	// Writes the Facebook stand-in's account file (none when json is null) and points FACEBOOK_ACCOUNT at it.
	static void Account(string json)
	{
		// A new GUID per call keeps each account file apart. When json is null nothing is written,
		// so FACEBOOK_ACCOUNT names a file that does not exist, and
		// LoginWithoutAccountFailsAndOffersLoginAgain expects the login to fail.
		string path = Path.Combine(Path.GetTempPath(), "fb-" + Guid.NewGuid().ToString("N") + ".json");
		// Replace turns every single quote into the double quote that JSON needs.
		if (json != null) File.WriteAllText(path, json.Replace('\'', '"'));
		Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", path);
	}

	// The test screen, logged in with that account.
	static void LoggedIn(string account, string prefs = null)
	{
		Account(account);
		Play.Scene("TestFacebookController", prefs);
		Assert.True(Engine.Click("Login"));
		Engine.Step();
	}

	static void OnScreen(bool shown, params string[] texts)
	{
		string screen = Engine.Screen();
		foreach (string text in texts)
			if (shown) Assert.Contains(text, screen);
			else Assert.DoesNotContain(text, screen);
	}

	static int Count(string text)
	{
		// Counts every matching line, whereas Play.Logged only says whether one exists. This is
		// what tells a second FEED apart from the first.
		return Engine.Log.FindAll(line => line.Contains(text)).Count;
	}

	[Fact]
	public void LoginShowsTheUserAndItsFriends()
	{
		Account(Ana());
		Play.Scene("TestFacebookController");
		Engine.Step();
		Assert.True(Play.Logged("@@@TFB : onInit IsLoggedIn:False"));
		OnScreen(true, "[Login]");
		Assert.True(Engine.Click("Login"));
		Engine.Step();
		// The expected updatedTime text comes from DateTime's default ToString, so it depends on
		// the current culture, just as the drawn text does. "name: Ana  Ruiz" keeps its two
		// spaces.
		OnScreen(true, "userId:1001", "isLoginWritePermissions:False", "userName: ana", "gender: FEMALE", "name: Ana  Ruiz",
			"locale: es_ES", "ageRange: (18.00, 21.00)", "link: https://facebook.example/ana", "timeZone: 1",
			"updatedTime: " + new DateTime(2014, 5, 2, 10, 20, 30), "device Android Nexus 5", "isLiked:False",
			"[texture 1001]", "FRIENDS 2", "[texture 1002]", "bob 1002", "Location: en_US", "gender: MALE", "installed: True", "device iOS iPhone",
			"[texture 1003]", "eva 1003", "Location: fr_FR", "installed: False");
		OnScreen(false, "[no texture]", "[texture userDefault]");
		Assert.True(Play.Logged("@@@TFB : onPermissions isLoginWritePermissions:False"));
		Assert.True(Play.Logged("@@@TFB : onFriends"));
	}

	[Fact]
	public void LoginWithoutAccountFailsAndOffersLoginAgain()
	{
		Account(null);
		Play.Scene("TestFacebookController");
		Assert.True(Engine.Click("Login"));
		Engine.Step();
		Assert.True(Play.Logged("@@@TFB : onLoginError"));
		// Engine.Log.Contains matches a whole line. Play.Logged("@@@TFB : onLogin") would also
		// match the "onLoginError" line logged just before.
		Assert.False(Engine.Log.Contains("@@@TFB : onLogin") || Play.Logged("onFriends"));
		OnScreen(true, "[Login]");
		OnScreen(false, "userId:", "[LOGOUT]");
	}

	[Fact]
	public void LikeIsKeptAcrossRestarts()
	{
		string prefs = Play.NewPrefs();
		LoggedIn(Ana(), prefs);
		Assert.True(Engine.Click("Like it"));
		Engine.Step();
		OnScreen(true, "isLiked:True");
		OnScreen(false, "[Like it]");
		// Loading the scene again with the same prefs file acts as a restart. The like must come
		// back from that file.
		LoggedIn(Ana(), prefs);
		OnScreen(true, "isLiked:True");
		OnScreen(false, "[Like it]");
	}

	[Fact]
	public void FeedAsksForThePublishPermissionOnceThenPosts()
	{
		LoggedIn(Ana());
		Assert.True(Engine.Click("FEED"));
		Engine.Step();
		Assert.True(Play.Logged("@@@TFB : onLoginWrite"));
		Assert.True(Play.Logged("FB feed by 1001: SpellApp (https://www.studio.example/spellapp)"));
		Assert.True(Play.Logged("@@@TFB : FeedBackDelegate True"));
		OnScreen(true, "isFeedSend:True", "isLoginWritePermissions:True");
		Assert.True(Engine.Click("FEED"));
		// The second FEED posts without asking again: the write permission granted on the first
		// press is kept, so the result is one ask and two posts.
		Assert.Equal(1, Count("@@@TFB : onLoginWrite"));
		Assert.Equal(2, Count("FB feed by 1001"));
	}

	[Fact]
	public void FeedRefusedReportsFalseAndGrantedPostsWithoutAsking()
	{
		// Refused: the write error alone (not onLoginError), no post, still logged in.
		LoggedIn(Ana(grant: false));
		Assert.True(Engine.Click("FEED"));
		Engine.Step();
		Assert.True(Play.Logged("@@@TFB : onLoginWriteError"));
		Assert.False(Play.Logged("@@@TFB : onLoginError"));
		Assert.True(Play.Logged("@@@TFB : FeedBackDelegate False"));
		Assert.False(Play.Logged("FB feed by"));
		OnScreen(true, "isFeedSend:False", "isLoginWritePermissions:False", "userId:1001");

		// Granted in the account's permissions: shown at login, and FEED posts at once.
		LoggedIn(Ana(publish: 1, grant: false));
		OnScreen(true, "isLoginWritePermissions:True");
		Assert.True(Engine.Click("FEED"));
		Assert.False(Play.Logged("onLoginWrite"));
		Assert.True(Play.Logged("@@@TFB : FeedBackDelegate True"));
	}

	[Fact]
	public void AppRequestGoesToAllFriendsAndTheInviteToThoseWhoDoNotPlay()
	{
		LoggedIn(Ana());
		Assert.True(Engine.Click("APP REQUEST"));
		// The plain request goes to both friends, 1002 and 1003. The invite below goes only to
		// 1003, the friend without installed.
		Assert.True(Play.Logged("FB app request from 1001 to 1002,1003: SpellApp mola un monto!"));
		Assert.True(Play.Logged("@@@TFB : AppRequestDelegate True"));
		Assert.True(Engine.Click("APP REQUEST INVITE NEW FRIENDS"));
		Assert.True(Play.Logged("FB app request from 1001 to 1003: Hey juega con migo. (Play Friend Smash with me!)"));
		Assert.Equal(2, Count("@@@TFB : AppRequestDelegate True"));
		Engine.Step();
		OnScreen(true, "isRequestSend:True");
	}

	[Fact]
	public void InviteWithEveryFriendPlayingReportsFalse()
	{
		// With eva marked as installed, no friend is left to invite, so the invite reports False
		// and sends no request.
		LoggedIn(Ana(evaInstalled: ", 'installed': true"));
		OnScreen(false, "installed: False");
		Assert.True(Engine.Click("APP REQUEST INVITE NEW FRIENDS"));
		Assert.True(Play.Logged("@@@TFB : AppRequestDelegate False"));
		Assert.False(Play.Logged("FB app request"));
		Engine.Step();
		OnScreen(true, "isRequestSend:False");
	}

	[Fact]
	public void LogoutReturnsToLoginAndALaterLoginLoadsAgain()
	{
		LoggedIn(Ana());
		Assert.True(Engine.Click("LOGOUT"));
		Engine.Step();
		OnScreen(true, "[Login]");
		OnScreen(false, "userId:", "FRIENDS", "bob 1002");
		Assert.True(Engine.Click("Login"));
		Engine.Step();
		OnScreen(true, "userId:1001", "FRIENDS 2");
	}

	// The title's Facebook button on a Menu scene with that account and a new device, once the game server has answered.
	static Menu_Start Title(string account)
	{
		Account(account);
		Play.Scene("Menu");
		// Waits up to 5 for the GameManager's gameServer to exist and finish Init. The button's
		// label and the press are checked only after that.
		Assert.True(Engine.RunUntil(() => GameManager.getInstance().gameServer != null && GameManager.getInstance().gameServer.isInit, 5));
		Menu_Start start = GameObject.Find("Menu_Start").GetComponent<Menu_Start>();
		Assert.Equal("Facebook", start.facebookLabel.text);
		Engine.Send("MenuManager", "OnFacebook", null);
		return start;
	}

	[Fact]
	public void TitleFacebookButtonLogsInHandsTheFriendsToTheServerThenInvites()
	{
		using (Play.Server())
		{
			// Bob logs in first, with 1001 as a friend. The server does not know 1001 yet, so 0
			// friends are affected. When Ana logs in afterwards, her friend bob is known, giving
			// 1, and the button turns into the invite for eva (1003).
			Title("{'user': {'id': '1002', 'username': 'bob', 'first_name': 'Bob'}, 'friends': [{'id': '1001', 'installed': true}]}");
			Assert.True(Engine.RunUntil(() => Play.Logged("Total amigos afectados 0"), 5));

			Menu_Start start = Title(Ana());
			Assert.True(Engine.RunUntil(() => Play.Logged("Total amigos afectados 1"), 5));
			Assert.Equal(LanguageData.Get("InviteFriend"), start.facebookLabel.text);
			Engine.Send("MenuManager", "OnFacebook", null);
			Assert.True(Play.Logged("FB app request from 1001 to 1003: " + LanguageData.Get("inviteMessage")));
			Assert.True(Play.Logged("MenuManager:OnInvite True"));
		}
	}
}
