/*
 * Exercises a FacebookController from an immediate-mode GUI test screen. It subscribes to the
 * controller's static events before calling Init and unsubscribes on destroy. Each OnGUI pass
 * draws a left column with the state and buttons for the current stage: initializing, logged out,
 * or logged in with user data and actions. Once logged in, a right column lists friends after they
 * load. The event handlers and the feed and request callbacks only log what they receive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestFacebookController : MonoBehaviour 
{ 
	public GUISkin testSkin;
	public FacebookController fbController;
	
	Vector2 _scrollPositionRight;
	Vector2 _scrollPositionLeft;
	
	private void Start()
	{
		Debug.Log("@@@TFB : Start");
		// The handlers are attached before fbController.Init below, so events raised during
		// initialisation already reach them.
		FacebookController.Event_Init		        += onInit;
		FacebookController.Event_Login 		        += onLogin;
		FacebookController.Event_LoginError 	+= onLoginError;
		FacebookController.Event_LoginWrite 	    += onLoginWrite;
		FacebookController.Event_LoginWriteError 	+= onLoginWriteError;
		FacebookController.Event_Permissions        += onPermissions;
		FacebookController.Event_Friends 	        += onFriends;
		
		fbController.Init();
	}
	
	/// <summary>
	/// The events are static and outlive this component, so each handler must be removed here.
	/// Otherwise they would keep calling into a destroyed object.
	/// </summary>
	private void OnDestroy()
	{
		FacebookController.Event_Init		        -= onInit;
		FacebookController.Event_Login 		        -= onLogin;
		FacebookController.Event_LoginError 	-= onLoginError;
		FacebookController.Event_LoginWrite 	    -= onLoginWrite;
		FacebookController.Event_LoginWriteError 	-= onLoginWriteError;
		FacebookController.Event_Permissions        -= onPermissions;
		FacebookController.Event_Friends 	        -= onFriends;
	}
	

	private void OnGUI() 
	{
	

		GUI.skin = testSkin;

		// The left column is half the screen wide minus margins. On an 800x600 screen it is
		// Rect(10, 20, 380, 560).
		GUILayout.BeginArea(new Rect(10,20 ,Screen.width*0.5f- 20, Screen.height - 40));
		GUILayout.Label( "Test Facebook Controller" );
		
		_scrollPositionLeft = GUILayout.BeginScrollView(_scrollPositionLeft);

		
		// The three branches are not initialized (waiting label), initialized but logged out
		// (login button), and logged in (details and action buttons).
		if (!fbController.isInitialized)
		{
			GUILayout.Label("Initialación ...");	
		}
		else
		{
			if (!fbController.IsLoggedIn)
			{
				if (GUILayout.Button(" \nLogin\n "))
				{
					Debug.Log("@@@TFB  LoginPress");
					fbController.Login();
				}
			}
			else // IS LOGGED IN
			{
				
				// Shows the default texture until user data has loaded, then the user's own
				// texture.
				Texture2D t = fbController.userTextureDefault;

				if (fbController.isUserDataLoaded)
				{
					t = fbController.user.texture;
				}	
				
				GUILayout.Label(t);
				
				GUILayout.Label("isLogin:" + fbController.IsLoggedIn );
				GUILayout.Label("isLiked:" + fbController.isLiked );
				
				GUILayout.Label("isFeedSend:" + fbController.isFeedSend );
				GUILayout.Label("isRequestSend:" + fbController.isRequestSend );
				
				GUILayout.Label("isUserDataLoaded:" + fbController.isUserDataLoaded );
				GUILayout.Label("isFriendsLoaded:" + fbController.isFriendsLoaded );
				
				
				GUILayout.Label(fbController.debugTxt);
				// The user fields are only read once isUserDataLoaded is true.
				if (fbController.isUserDataLoaded)
				{
					
					GUILayout.Label("userId:"+fbController.user.id);
					GUILayout.Label("isLoginWritePermissions:"+fbController.user.isLoginWritePermissions);
					GUILayout.Label("userName: "+fbController.user.userName);
					GUILayout.Label("gender: "+fbController.user.gender.ToString());
					GUILayout.Label("name: "+fbController.user.firstName + " " + fbController.user.middleName + " " + fbController.user.lastName);
					GUILayout.Label("locale: "+fbController.user.locale);
					GUILayout.Label("ageRange: "+fbController.user.ageRange.ToString());
					GUILayout.Label("link: "+fbController.user.link);
					GUILayout.Label("timeZone: "+fbController.user.timeZone);
					GUILayout.Label("updatedTime: "+fbController.user.updatedTime.ToString());

					
					
					if (fbController.user.devices != null)
					{
						foreach(FacebookDevice device in fbController.user.devices)
						{
							GUILayout.Label("device " + device.os + " " + device.hardware);
						}
					}
					
					
				}
				
				// The Like button disappears once isLiked becomes true.
				if (!fbController.isLiked)
				{
					if (GUILayout.Button(" \n Like it \n "))
					{
						Debug.Log("@@@TFB  I like it");
						fbController.SetLiked(true);
					}
				}

				
				if (GUILayout.Button(" \n FEED \n "))
				{
					Debug.Log("@@@TFB  FEED");
					fbController.Feed(FeedBackDelegate, "https://www.studio.example/spellapp", "SpellApp", "Juega Gratis !!!", "Increible apliccion de adivinar con la que lo pasaras a lo grande compiendo contra tus amigos.", "https://www.studio.example/spellapp/facebook/feed_200x200.png" );
				}
				

				if (GUILayout.Button(" \n APP REQUEST \n "))
				{
					Debug.Log("@@@TFB APP REQUEST");

					fbController.AppRequest(AppRequestDelegate, "SpellApp mola un monto! pruebalo ahora.");


                }
				
				if (GUILayout.Button(" \n APP REQUEST INVITE NEW FRIENDS\n "))
				{
					Debug.Log("@@@TFB APP REQUEST INVITE NEW FRIENDS");

					
					fbController.AppRequestForInviting(AppRequestDelegate, "Hey juega con migo.", "Play Friend Smash with me!");
				}
				
				
				if (GUILayout.Button(" \n LOGOUT \n "))
				{
					Debug.Log("@@@TFB  LOGOUT");
					fbController.LogOut();
				}		
				
				// When logged in, the left scroll view and area close here so the right column can
				// open. The final EndScrollView and EndArea then close the right column. When
				// logged out, that final pair closes the left column instead.
				GUILayout.EndScrollView();
				
				GUILayout.EndArea();
				
				// The right column starts at half width minus 10. On an 800-wide screen that is x
				// = 390 with width 380, which meets the left column's right edge at 10 + 380 =
				// 390.
				GUILayout.BeginArea(new Rect(Screen.width*0.5f-10,20 ,Screen.width*0.5f- 20, Screen.height - 40));
				
				_scrollPositionRight = GUILayout.BeginScrollView(_scrollPositionRight);
				if (fbController.isFriendsLoaded)
				{
					
					
					GUILayout.Label("FRIENDS "+fbController.friendsCount);
					List<FacebookUser>friends = fbController.friendsList;
					foreach(FacebookUser f in friends)
					{
						Texture friendTexture = f.texture;
						
						// A friend whose picture has not been set yet is drawn with the default
						// texture.
						if (friendTexture==null)
						{
							friendTexture = fbController.userTextureDefault;
						}
					
						GUILayout.Label(friendTexture);
						
						GUILayout.Label(f.userName + " " + f.id);
						GUILayout.Label("Location: " + f.locale);
						GUILayout.Label("gender: "+f.gender.ToString());
						GUILayout.Label("ageRange: "+f.ageRange);
						GUILayout.Label("installed: "+f.installed.ToString());
						GUILayout.Label("updated_time: "+f.updated_time.ToString());
						
						
						// FacebookUser creates its devices list in its field initializer, so this
						// loop runs without the null check used for the current user above.
						foreach(FacebookDevice device in f.devices)
						{
							GUILayout.Label("device " + device.os + " " + device.hardware);
						}
					}
				}
			}
		}

		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Receives the success flag of a feed post and only logs it.
	/// </summary>
	private void FeedBackDelegate(bool succes)
	{
		Debug.Log("@@@TFB : FeedBackDelegate "+succes);
	}
	
	/// <summary>
	/// Shared by both app-request buttons. It receives the success flag and only logs it.
	/// </summary>
	private void AppRequestDelegate(bool succes)
	{
		Debug.Log("@@@TFB : AppRequestDelegate "+succes);
	}

	

	private void onInit()
	{
		Debug.Log("@@@TFB : onInit IsLoggedIn:"+fbController.IsLoggedIn);
	}
	
	private void onLogin()
	{
		Debug.Log("@@@TFB : onLogin");
	}
	
	
	private void onLoginError()
	{
		Debug.Log("@@@TFB : onLoginError");
	}
	
	private void onLoginWrite()
	{
		Debug.Log("@@@TFB : onLoginWrite");
	}
	private void onLoginWriteError()
	{
		Debug.Log("@@@TFB : onLoginWriteError");
	}
	
	/// <summary>
	/// Reads fbController.user, so this handler relies on the user object existing when permissions
	/// arrive.
	/// </summary>
	private void onPermissions()
	{
		Debug.Log("@@@TFB : onPermissions isLoginWritePermissions:"+fbController.user.isLoginWritePermissions);
        	}

	private void onFriends()
	{
		Debug.Log("@@@TFB : onFriends");
		List<FacebookUser>friends = fbController.friendsList;
	}
	
	/// <summary>
	/// Logs each key and value of the received hashtable in enumeration order.
	/// </summary>
	void meListener(Hashtable hashtable)
	{
		Debug.Log("@@@TFB : meListener");
		foreach(DictionaryEntry entry in hashtable)
		{
			Debug.Log("entry.Key:"+entry.Key+" entry.Value:"+entry.Value);
		}
	}
	
	/// <summary>
	/// Logs each pair, with the key first and then the value.
	/// </summary>
	private void friendsListener(Dictionary<string, string> friends)
	{
		Debug.Log("@@@TFB : friendsListener ");
		foreach(KeyValuePair<string, string> id_name in friends)
		{
			Debug.Log("  "+id_name.Key + " "+id_name.Value);
		}
	}
}
