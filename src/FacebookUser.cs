/*
 * Builds a user record from a parsed key/value dictionary in which every key is optional. A field
 * whose key is absent keeps its default: null strings, UNKNOW gender, a zero age range, false
 * flags and an empty device list. After construction, only the write-permission flag and the
 * texture can change. SetPermissions and SetPermissionsWrite set the flag, and outside code sets
 * the texture. The "score" section is walked and logged only, and none of it is stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookUser
	{
		private string _id;
		private string _userName;
		private string _firstName;
		private string _middleName;
		private string _lastName;
		/// <summary>
		/// Stays UNKNOW for any gender text other than exactly "male" or "female", including
		/// different letter case.
		/// </summary>
		private FacebookController.Gender _gender = FacebookController.Gender.UNKNOW;
		private string _locale;
		private string _link;
		/// <summary>
		/// The x component holds the minimum age and y the maximum. Zero means no complete range
		/// was given.
		/// </summary>
		private Vector2 _ageRange = Vector2.zero;
		private int _timeZone;
		private DateTime _updatedTime;
		private bool _installed=false;
		private bool _isLoginWritePermissions = false;
		/// <summary>
		/// Created empty and only ever appended to, so the devices getter does not return null even
		/// when the "devices" key is missing.
		/// </summary>
		private List<FacebookDevice> _devices = new List<FacebookDevice>();
		private Texture2D _texture;



		public FacebookUser(Dictionary<string, object> userDictionary)
		{
			// Each value is read through ToString, so a string, a boxed number or a boxed bool all
			// work as input.
			if (userDictionary.ContainsKey("id"))
			{
				_id = userDictionary["id"].ToString();
			}
			
			if (userDictionary.ContainsKey("username"))
			{
				_userName = userDictionary["username"].ToString();
			}
			
			if (userDictionary.ContainsKey("first_name"))
			{
				_firstName = userDictionary["first_name"].ToString();
			}
			
			if (userDictionary.ContainsKey("middle_name"))
			{
				_middleName = userDictionary["middle_name"].ToString();
			}
			
			if (userDictionary.ContainsKey("last_name"))
			{
				_lastName = userDictionary["last_name"].ToString();
			}
			
			if (userDictionary.ContainsKey("gender"))
			{
				string genderStr = userDictionary["gender"].ToString();

				if (genderStr == "male")
				{
					_gender = FacebookController.Gender.MALE;
				}
				else if (genderStr == "female")
				{
					_gender = FacebookController.Gender.FEMALE;
				}
			}
			
			if (userDictionary.ContainsKey("locale"))
			{
				_locale = userDictionary["locale"].ToString();
			}
			
			if (userDictionary.ContainsKey("link"))
			{
				_link = userDictionary["link"].ToString();
			}
			
			if (userDictionary.ContainsKey("age_range"))
			{
				// The min and max values pass through ToString and then Convert.ToInt32, so
				// {"min":18,"max":20} gives (18,20). If either key is missing, the range stays
				// zero.
				Dictionary<string, object> dAgeRange = userDictionary["age_range"] as Dictionary<string, object>;

				if (dAgeRange.ContainsKey("min") && dAgeRange.ContainsKey("max") )
				{
					_ageRange = new Vector2(System.Convert.ToInt32(dAgeRange["min"].ToString()),  System.Convert.ToInt32(dAgeRange["max"].ToString()) );
				}
			}

			if (userDictionary.ContainsKey("installed"))
			{
				// A boxed true prints as "True", so it sets the flag. The string "true" in lower
				// case leaves it false.
				_installed = userDictionary["installed"].ToString()=="True";
			}
			
			if (userDictionary.ContainsKey("timezone"))
			{
				// Convert.ToInt32 on the text throws FormatException for a fractional value such
				// as "5.5".
				_timeZone = System.Convert.ToInt32(userDictionary["timezone"].ToString());
			}
			
			if (userDictionary.ContainsKey("updated_time"))
			{
				// DateTime.Parse reads the text with the current culture and throws
				// FormatException when the text cannot be parsed.
				_updatedTime = DateTime.Parse(userDictionary["updated_time"].ToString()); 
			}

			// Every entry adds one device in list order. A missing "os" or "hardware" key becomes
			// an empty string rather than skipping the entry.
			if (userDictionary.ContainsKey("devices"))
			{
				List<object> list = userDictionary["devices"] as List<object>;
				for (int i = 0; i < list.Count; i++)
				{
					Dictionary<string, object> dDevice = list[i] as Dictionary<string, object>;
					string deviceOS	=	string.Empty;
					string deviceHardware	=	string.Empty;

					if (dDevice.ContainsKey("os"))
					{
						deviceOS	=	dDevice["os"].ToString();
					}
					if (dDevice.ContainsKey("hardware"))
					{
						deviceHardware	=	dDevice["hardware"].ToString();
					}
					_devices.Add(new FacebookDevice(deviceOS, deviceHardware));
				}
			}
			
			// Only entries that carry both "user" with an "id" and "score" are logged. Nothing
			// from this section is kept on the user.
			if (userDictionary.ContainsKey("score"))
			{
				Debug.Log("1 Score !!!"+ userDictionary["score"]);
				
				Dictionary<string, object> dScore = userDictionary["score"] as Dictionary<string, object>;
				if (dScore.ContainsKey("data"))
				{
					Debug.Log("2 Score !!!"+ dScore["data"]);
					
					List<object> dataList = dScore["data"] as List<object>;
					for (int i = 0; i < dataList.Count; i++)
					{
						Dictionary<string, object> scoreDictionary = dataList[i] as Dictionary<string, object>;
				
						if (scoreDictionary.ContainsKey("user") && scoreDictionary.ContainsKey("score") )
						{
							Dictionary<string, object> userScoreDictionary = scoreDictionary["user"] as Dictionary<string, object>;
						
							if (userScoreDictionary.ContainsKey("id"))
							{
								string scoreUserID = userScoreDictionary["id"].ToString();
								// int.Parse throws if the score text is not a whole number.
								int score = int.Parse(scoreDictionary["score"].ToString());
								Debug.Log(" **"+ scoreUserID+":"+ score);
							}
						}
					}
				}
			}
			
		}


		public string id
		{
			get
			{
				return _id;
			}
		}

		public string userName
		{
			get
			{
				return _userName;
			}
		}

		public string firstName
		{
			get
			{
				return _firstName;
			}
		}

		public string middleName
		{
			get
			{
				return _middleName;
			}
		}

		public string lastName
		{
			get
			{
				return _lastName;
			}
		}

		public FacebookController.Gender gender
		{
			get
			{
				return _gender;
			}
		}

		public string locale
		{
			get
			{
				return _locale;
			}
		}

		public string link
		{
			get
			{
				return _link;
			}
		}

		public Vector2 ageRange
		{
			get
			{
				return _ageRange;
			}
		}

		public int timeZone
		{
			get
			{
				return _timeZone;
			}
		}

		public DateTime updatedTime
		{
			get
			{
				return _updatedTime;
			}
		}
		
		/// <summary>
		/// Stays false until SetPermissions or SetPermissionsWrite changes it.
		/// </summary>
		public bool isLoginWritePermissions
		{
			get
			{
				return _isLoginWritePermissions;
			}
		}
		

		/// <summary>
		/// Returns the internal list itself, so a caller that adds to or removes from it changes
		/// this user's devices.
		/// </summary>
		public List<FacebookDevice> devices
		{
			get
			{
				return _devices;
			}
		}
		
		/// <summary>
		/// Returns the same value as updatedTime under a second name.
		/// </summary>
		public DateTime updated_time
		{
			get
			{
				return _updatedTime;
			}
		}
		
		/// <summary>
		/// Not filled from the dictionary. It is null until assigned from outside, and the test
		/// screen shows a default texture while it is null.
		/// </summary>
		public Texture2D texture
		{
			get
			{
				return _texture;
			}
			set
			{
				_texture	=	value;
			}
		}
		
		public bool installed
		{
			get
			{
				return _installed;
			}
		}


		/// <summary>
		/// Only "publish_actions" is read. Its text "1" sets the flag to true and any other value
		/// sets it to false. If the key is absent, the flag keeps its previous value.
		/// </summary>
		public void SetPermissions(Dictionary<string, object> dPermission)
		{

			if (dPermission.ContainsKey("publish_actions"))
			{
				if (dPermission["publish_actions"].ToString()=="1")
				{
					_isLoginWritePermissions = true;
				}
				else
				{
					_isLoginWritePermissions = false;
				}
			}
		}
	
		public void SetPermissionsWrite(bool value)
		{
			
			_isLoginWritePermissions = value;
			
		}

		
}
