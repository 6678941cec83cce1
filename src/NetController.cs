using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Security.Cryptography;

public class NetController : MonoBehaviour
{
	public bool debug = false;
	public   const char	PARAMSPACE	= '|';
	public const char	VALUESPACE	= '^';
	public const char	SUBVALUESPACE	= '&';
	
	#region singleton
	static NetController	_instance		= null;
	public static NetController GetInstance()
	{
		if (_instance == null) {
			Debug.LogError("NetController::GetInstannce null");
		}
		return _instance;
	}		
	void Awake()
	{

		_instance = this;
		if (debug)
			Debug.Log("NetController:Awake debug:"+debug+" "+name);

	}
	
	#endregion
	public static int RETRY_MAXTRY = 1000;
	NetServer _netServer;
	
	public void CleanKeysAndReset()
	{
		if (debug)
			Debug.Log("==== NetController:CleanKeysAndReset ====");
		PlayerPrefs.DeleteKey (_netServer.PlayerPrefs_USERID);
		Reset ();
		
	}
	public void Reset()
	{
		if (PlayerPrefs.HasKey (_netServer.PlayerPrefs_USERID))
			_userId = PlayerPrefs.GetInt (_netServer.PlayerPrefs_USERID);
		else
			_userId = 0;
		
		_idCall 			= 0;
		_isConnect 			= false;
		_isConnecting 		= false;
		_connectionIdCall 	= 0;
		
		totClientKeys 		= clientKeys.GetLength ( 0 ) - 1;
		totServertKeys 		= serverKeys.Length - 1;
		if (debug)
			Debug.Log ("NetController:Reset userId:"+_userId);
		StopAllCoroutines ();
	}
	
	public int Init(NetServer netServer, FacebookUser fbUser, NetCall.ResultMethod resultMethod)
	{
		_netServer = netServer;
		Reset ();
		if (debug)
			Debug.Log("NetController:init resultMethod:"+resultMethod);

		if (_isConnecting) 
		{
			if (debug)
				Debug.LogError("Netcontroller::init ya se esta intentado la conexion");
			return -1;
		}
		_isConnect			= false;
		
		int idCall 			= _idCall++;

		int rndId			= UnityEngine.Random.Range(0, totClientKeys);
		string sendMsgM		= rndId.ToString();
		if (fbUser != null)
		{
			sendMsgM 		+= VALUESPACE + fbUser.id + VALUESPACE + fbUser.userName;
		}		
		_netCallConnect		= new NetCall();
		_netCallConnect.resultMethod= resultMethod;
		_netCallConnect.idCall 		= idCall;
		_netCallConnect.userId 		= _userId;
		_netCallConnect.sendMsgM 	= sendMsgM;
		
		if (_isConnecting)
		{
			if (debug)
				Debug.Log("============== re ====================");
		}
		else
			StartCoroutine ( ConnectCoroutine () );		
		_connectionIdCall 	= idCall;
		_isConnecting		= true;
		return idCall;
	}
	
#region Comunicación	

	/// <summary>
	/// Calls the server.
	/// </summary>
	/// <returns>The call.</returns>
	/// <param name="msgC">Mensaje que salvaguarda el cliente, para saber si llegan modificaciones al servidor.</param>
	public NetCall CallToServer( ArrayList msgC, ArrayList msgM, NetCall.ResultMethod resultMethod )
	{

		if (debug)
			Debug.LogError("@@@ CallToServer "+msgC[0].ToString());


		int idCall 			= _idCall++;
		NetCall netCall 	= new NetCall();
		netCall.resultMethod= resultMethod;
		netCall.idCall 		= idCall;
		netCall.userId 		= _userId;
		
		if (_isConnect == false)
		{
			NetResult nr 	= new NetResult(netCall);
			nr.error 		= "CALL ERROR 1001";
			netCall.resultMethod ( nr );	
			return netCall;
		}
		
		string sendMsgC		= string.Empty;
		string sendMsgM 	= string.Empty;
		int ii;
		if (msgC != null) 
		{
			for (ii=0; ii<msgC.Count; ii++) 
			{
				sendMsgC+=msgC[ii].ToString ();
				if (ii<msgC.Count-1) 
					sendMsgC+=VALUESPACE;
			}
		}
		
		if (msgM != null) 
		{
			for (ii=0; ii<msgM.Count; ii++) 
			{
				sendMsgM+=msgM[ii].ToString ();
				if (ii<msgM.Count-1) 
					sendMsgM+=VALUESPACE;
			}
		}
		
		
		
		if (sendMsgC != null && sendMsgC.Length > 5) 
		{
			byte[] sendMsgCBytes 		= Encoding.UTF8.GetBytes( sendMsgC );
			sendMsgCBytes 				= rsaServer.Encrypt(sendMsgCBytes, false);
			sendMsgC  					= System.Convert.ToBase64String(sendMsgCBytes);
		}
		else
		{
			if (debug)
			{
				Debug.LogError(" no msgC or to short");
			}
			sendMsgC = null;
		}
		
		netCall.sendMsgC 			= sendMsgC;
		netCall.sendMsgM 			= sendMsgM;
		StartCoroutine ( CallToServerCoroutine ( netCall ) );
		
		return netCall;
	}
	
	IEnumerator CallToServerCoroutine( NetCall netCall )
	{
		bool loop 				= true;
		while ( netCall.retry < RETRY_MAXTRY && loop )
		{
			
			if (debug)
				Debug.Log("Netcontroller:: @@ CallToServerCoroutine idCall "+netCall.idCall+
				          " rtry:"+netCall.retry+" ##"+netCall.sendMsgC+"##");
			
			string sendMsgC	= netCall.sendMsgC;
			string sendMsgM = netCall.sendMsgM;
			int idCall 		= netCall.idCall;
			
			//-----Create the form that will be send to the servidor
			WWWForm wf 		= new WWWForm();
			wf.AddField ( "v", _netServer.VERSION );
			wf.AddField ( "i", netCall.userId);
			wf.AddField ( "l", netCall.idCall );
			if ( sendMsgC != null && sendMsgC.Length > 0 )
				wf.AddField ( "c", sendMsgC);
			if (sendMsgM != null && sendMsgM.Length > 0 )
				wf.AddField ( "m", sendMsgM);
			
			if (debug)
				Debug.Log ( "NetCaller:CallToServerCoroutine MensajeEnviadoAlServidorDesdeElCliente"+
				           "\nidCall:"  +idCall+
				           "\n_netServer.VERSION:"+_netServer.VERSION+
				           "\ni:"+netCall.userId+
				           "\nmsgC:"+sendMsgC+
				           "\nmsgM:"+sendMsgM);
			
			//-----Sends the Call and wait...
			WWW www 		= new WWW ( _netServer.SERVER, wf );
			yield return www;
			
			if ( www.error != null )
			{
				if (www.error == "Resolving host timed out: server.example")
				{
					if (debug)
						Debug.LogError(" !!!!\tError Resolving host timed out: server.example RETRY");
					netCall.retry ++;
					if (netCall.retry > 0)
					{
						float	seconds		= netCall.retry + UnityEngine.Random.value;
						if (debug)
							Debug.LogError(" !!!!\tWAIT "+seconds+" seconds before trying again");
						yield return new WaitForSeconds(seconds);
					}
				}
				else
				{
					OnCallError ( www.error, netCall );
					loop = false;
				}
			}
			else
			{
				OnCallRecive ( www.text, netCall );
				loop = false;
			}
		}
		if (loop)
		{
			OnCallError("retry exceded", netCall);
		}
	}
	
#endregion
	
	IEnumerator ConnectCoroutine( )
	{
		
		string sendMsgC	= _netCallConnect.sendMsgC;
		string sendMsgM = _netCallConnect.sendMsgM;
		int idCall 		= _netCallConnect.idCall;
		
		bool loop 		= true;
		float waitSecons = 0;

		while (loop)
		{
			if (debug)
				Debug.Log("NetController::@@@ Trying to connect ");
			
			//Create the form that will be send to the servidor
			WWWForm wf 		= new WWWForm();
			wf.AddField ( "v", _netServer.VERSION  );
			wf.AddField ( "i", _netCallConnect.userId );
			wf.AddField ( "l", _netCallConnect.idCall);
			if (sendMsgC != null && sendMsgC.Length > 0)
				wf.AddField ( "c", sendMsgC);
			if (sendMsgM != null && sendMsgM.Length > 0)
				wf.AddField ( "m", sendMsgM);
			
			if (debug)
				Debug.Log ( "NetController:ConnectCoroutine MensajeEnviadoAlServidorDesdeElCliente"+
				           "\nidCall:"+idCall+
				           "\n_netServer.VERSION:"+_netServer.VERSION+
				           "\ni:"+_netCallConnect.userId+
				           "\nmsgC:"+sendMsgC+
				           "\nmsgM:"+sendMsgM);
			
			//Sends the Call and wait...
			WWW www 		= new WWW ( _netServer.SERVER, wf );
			yield return www;
			
			if (debug)
			{
				if (debug) Debug.Log("@@@@ netCall.idCall:"+_netCallConnect.idCall);
				if (debug) Debug.Log("@@@@ www.error:"+www.error);
				if (debug) Debug.Log("@@@@ www:"+www);
			}
			if (www.error == null) 
			{
				_isConnecting 	= false;
				loop = false;
				OnConnectToServer ( www.text, _netCallConnect );
			}
			
			yield return new WaitForSeconds(waitSecons);
			waitSecons++;
			if (waitSecons > 60)
				waitSecons = 60;
		}
	}
	
	public static event System.Action	Event_Connect;
	public static event System.Action	Event_ERROR_VERSION;
	void OnCallError ( string msgError, NetCall netCall )
	{
		if (debug)
			Debug.LogError("OnCallError(" + netCall.idCall + "," + netCall.retry + "):" + msgError);
		NetResult nr 	= new NetResult(netCall);
		nr.error 		= msgError;
		netCall.resultMethod( nr );
	}
	
	void OnConnectToServer ( string msgCall, NetCall netCall )
	{
		if (debug)
		{
			Debug.Log ( "NetCaller:OnConnectToServer netCall.idCall:" + netCall.idCall+ " netCall.retry:" + netCall.retry );
			Debug.Log ( "     MensajeDelServidor = \"" + msgCall + "\"" );
		}


		string[] args 		= msgCall.Split ( '|' );
		if ( args.Length < 5)
		{
			NetResult nr 	= new NetResult(netCall);
			nr.error 		= "CONNECT ERROR 99";
			netCall.resultMethod ( nr );
			return;
		}
		string msgS			= args [ 0 ];
		if (msgS != _netServer.VERSION)
		{
			if (Event_ERROR_VERSION != null)
				Event_ERROR_VERSION ();
		}
		int userId 			= int.Parse ( args [ 1 ] );
		int idCallReceived	= int.Parse ( args [ 2 ] );
		string _msgC		= args [ 3 ];
		string _msgM 		= string.Empty;
		for ( int ii = 4 ; ii < args.Length ; ii++ )
		{
			_msgM 			+= args [ ii ];
			if ( ii + 1 < args.Length )
				_msgM 		+= "|";
		}
		_userId 			= userId;
#if UNITY_WEBPLAYER || UNITY_WEBGL || UNITY_ANDROID
		PlayerPrefs.SetInt(_netServer.PlayerPrefs_USERID, _userId);
#else
		PlayerPrefs.SetInt(_netServer.PlayerPrefs_USERID, _userId);
#endif
		netCall.userId 		= _userId;
		
		string[] argsM 		= new string[args.Length - 4];
		Array.Copy ( args, 4, argsM, 0, args.Length - 4 );
		if (argsM == null || argsM.Length < 1)
		{
			NetResult nr 	= new NetResult(netCall);
			nr.error 		= "CONNECT ERROR 100";
			netCall.resultMethod ( nr );
			return;
		}
		if (_connectionIdCall != idCallReceived)
		{
			NetResult nr 	= new NetResult(netCall);
			nr.error 		= "CONNECT ERROR 101";
			netCall.resultMethod ( nr );
			return;
		}
		string[] argsKeys 	= argsM[0].Split ( VALUESPACE );
		serverKeyId			= int.Parse( argsKeys [ 0 ] );
		clientKeyId			= int.Parse( argsKeys [ 1 ] );
		string userName		= argsKeys [ 2 ];
		string facebook		= argsKeys [ 3 ];
		
		if (debug)
			Debug.Log ( "clientKeyId:" + clientKeyId );
		if (debug)
			Debug.Log ( "serverKeyId:" + serverKeyId );
		
		string publicClientKey		= clientKeys [ clientKeyId, 0 ];
		string privateClientKey		= clientKeys [ clientKeyId, 1 ];
		if (debug)
			Debug.Log ( "publicClientKey:" + publicClientKey );
		if (debug)
			Debug.Log ( "privateClientKey loaded" );
		rsaClient						= new RSACryptoServiceProvider ( );
		rsaClient.FromXmlString			( privateClientKey );
		
		string publicservertKey		= serverKeys [ serverKeyId ];
		if (debug)
			Debug.Log ( "publicservertKey:" + publicservertKey );
		rsaServer						= new RSACryptoServiceProvider ( );
		rsaServer.FromXmlString			( publicservertKey );
		
		_isConnect						= true;
		if (Event_Connect != null)
			Event_Connect ( );
		
		if (debug)
			Debug.Log("NetController --> netCall.resultMethod(nr)");
		NetResult nrC 		= new NetResult(netCall);
		Hashtable ht		= new Hashtable();
		ht.Add("userName",	userName);
		ht.Add("facebook",	facebook);
		nrC.data			= ht;
		netCall.resultMethod( nrC );
	}
	
	void OnCallRecive ( string msgCall, NetCall netCall )
	{
		if (debug)
		{
			Debug.Log ( "NetCaller:OnCallRecive netCall.idCall:" + netCall.idCall+ " netCall.retry:" + netCall.retry );
			Debug.Log ( "     MensajeDelServidor = \"" + msgCall + "\"" );
		}

		string[] args 		= msgCall.Split ( '|' );
		if ( args.Length < 5)
		{
			NetResult nrERR 		= new NetResult(netCall);
			if (msgCall.IndexOf("ERROR") > -1)
				nrERR.error 	= msgCall;
			else
				nrERR.error 	= "ERROR 99";
			netCall.resultMethod ( nrERR );
			return;
		}
		string msgS			= args [ 0 ];
		if (msgS != _netServer.VERSION)
		{
			if (Event_ERROR_VERSION != null)
				Event_ERROR_VERSION ();
		}
		int userId 			= int.Parse ( args [ 1 ] );
		int idCallReceived	= int.Parse ( args [ 2 ] );
		string _msgC		= args [ 3 ];
		string _msgM 		= string.Empty;
		for ( int ii = 4 ; ii < args.Length ; ii++ )
		{
			_msgM 			+= args [ ii ];
			if ( ii + 1 < args.Length )
				_msgM 		+= "|";
		}
		_userId 			= userId;
#if UNITY_WEBPLAYER || UNITY_WEBGL || UNITY_ANDROID
		PlayerPrefs.SetInt(_netServer.PlayerPrefs_USERID, _userId);
#else
		PlayerPrefs.SetInt(_netServer.PlayerPrefs_USERID, _userId);
#endif
		netCall.userId 		= _userId;
		if (_msgC==string.Empty && _msgM == string.Empty)
		{
			netCall.resultMethod ( new NetResult(netCall) );
			return;
		}
		
		string msgDencrypted	= string.Empty;
		if (_msgC != string.Empty)
		{
			byte[] bytesC 			= Convert.FromBase64String ( _msgC );
			bytesC 					= rsaClient.Decrypt ( bytesC, false );
			msgDencrypted 	 		= Encoding.UTF8.GetString ( bytesC, 0, bytesC.Length );
			if (debug)
				Debug.Log("   X Dencrypted msgC:"+msgDencrypted);
		}
		
		NetResult nr 			= new NetResult(netCall);
		string[] msgMData 		= msgDencrypted.Split(VALUESPACE);
		string[] msgMDataM		= _msgM.Split(VALUESPACE);
		if (debug)
			Debug.Log("@@@@@@@@@@ msgMData:"+msgMDataM);
		int totParamsMData		= msgMData.Length;
		int totParamsM			= msgMDataM.Length;
		if (debug)
			Debug.Log("@@@@@@@@@@ totParamsM:"+totParamsM);
		ArrayList cData 		= new ArrayList();
		foreach (string param in msgMData)
			cData.Add(param);
		
		ArrayList mData 		= new ArrayList();
		foreach (string param in msgMDataM)
		{
			ArrayList authR 	= new ArrayList();
			string[] authMDataM 	= param.Split ( SUBVALUESPACE );
			foreach (string _aut in authMDataM)
				authR.Add(_aut);
			mData.Add(authR);
		}
		
		
		nr.data 				= new Hashtable();
		nr.data.Add("cData",cData);
		nr.data.Add("mData",mData);
		
		netCall.resultMethod ( nr );

	}
	public static string PrintArrayData(ArrayList arrayList)
	{
		string msgCall = string.Empty;
		for (int ii=0; ii<arrayList.Count; ii++)
		{
			if (arrayList[ii].GetType() == typeof(ArrayList))
			{
				msgCall += "{"+PrintArrayData((ArrayList)arrayList[ii])+"}";
			}
			else
				msgCall += arrayList[ii];
			if (ii<arrayList.Count-1)
				msgCall += ", ";
		}
		return msgCall;
	}
	
	
	//************ VAR ************************************

	int 	_userId		= 0;
	public int userId	{ get { return _userId; } }
	int 	_idCall		= 0;
	bool 	_isConnect 	= false; 
	public bool isConnect { get { return _isConnect; } }
	bool 	_isConnecting	= false; 
	public bool isConnecting { get { return _isConnecting; } }
	NetCall _netCallConnect;
	int 	_connectionIdCall 	= 0; 
	
	//************ KEYS *************************************
	int clientKeyId;
	int serverKeyId;
	RSACryptoServiceProvider 	rsaClient;
	RSACryptoServiceProvider 	rsaServer;
	
	int totClientKeys;
	int totServertKeys;

	string[,] clientKeys 	= new string[,] 
	{
		{
		   "<RSAKeyValue><Modulus>pEqQWxybwVfZWlzRLcan2Kr5SUT9yAbC/1hkenDkSRN4px9ahPpKG60bhPH8WqS3iY/ypphu79Aa288uLHdFg1GbjgOff9coHUR5BxnY1kttV2h75bA0HYqO1rnHmGe3qy9hJg7mwO4X8P6DV1m1TBEu3ctKISVeaSNrqvjvFMc=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		  ,"CLIENT_PRIVATE_KEY_0_PLACEHOLDER"
		},
		{
		   "<RSAKeyValue><Modulus>jUkStONFE6fZEtnwm/T8qOoecVsCt5xR07O+1BHrYSK82zV76TJNTYj2268Dz0m99aKEXjXe98TznhBe2GnYq4papQFFWv0lscbjAHkEu6mw+8I03cpyCOM14pcfkK/e7MVH4BszHlcly+NLkw80NrpL1jdqt5/o6pf9ymlJOmc=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		  ,"CLIENT_PRIVATE_KEY_1_PLACEHOLDER"
		},
		{
		   "<RSAKeyValue><Modulus>gKJMmNqiU3Ke2UF7pH4GXwGBdDGk0KrI/Dcnmdwh0U4Fg2PK8QLG3PMkG8xQp6m4TkHRSYLoLQrxMk24JIehzKJIdHghoz4EKVBcMEpCzygOzmEvnkp9+GewHGUI8FNVZWkA/HtWDzkEHYh8TbaR7LBJGH35/0cP7D0DOt6O9s8=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		  ,"CLIENT_PRIVATE_KEY_2_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>y4xM8SGZOvwNzbvQAScJuMwBOJYVJPIvi1s15Duk2idLdoJKmkhQLmbeLRj3MjN0BpLGRHVbjRBJoSQYEQXXK7A9ToUTyaSsEQzg36FugcCUa3ajMLc438mq6KvDIwN6Z0tsKKFg5ev6bt8K1hfpzXvDbBvs4ALM/lLtODfEZwk=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_3_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>qtowOPq7J6aHMtRPI3MxhkIiiTnIXW912VFVJaRMME/gHPxD2vGxpWRlu9xEG5IQyb53Thn30ipQP3y1B5ilE44QTmf3qWiMGceBsKEzplnVSs4QC6iFhzAnTD4sx6vQ3Xb1ot0DLw5IfavXA+eRBBugbCpULxe8DTQ2G/OgAbs=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_4_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>yyJvOfO4yGZqzvu9qU01WU2BIlhP8W4BuqWmqFMPpHl5mihuE6X1gSZCZlZD6iWjKbGbqRf7qD71LcOSws7HeslyVnP3E0UlvXkaVOC5ZZk0dg5wk8Rhj5EKyuoEQJBMfLVGJXzsz345IXfCN+lO3XMyNet7fqk5bJ9q1L9usUk=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_5_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>ji/Pdo/45WEsv8teZ+VOuejTi9kpB1cDIhN4I7y3nWdtA7AfAkl4nP6vvgxOWkhAQars0jy8A+d4Qcb5Sz3zpiDCrXx/BQEZ1H2p6WzSjTLT2zshqASXFsxQC/zKndV3QixE26+vnBojTOLzp1F5AmFTsY47SorStjv9TvcYw+M=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_6_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>o2D3pC3CgXwzy3QF/WG0C8dGfUW9hQQ6aVuJTnMWWCHZ8OsybW8/deZBlgdlljb+uoaruBhZwPLPspb6ZA/o+PLXEUXIiGGmiyuayjw0bap+eRNeeEgGyhUWMXfTWLLo9kHWEeMFB3N37hZT/2Eo9WT6s05fuegYDUOn/kk9D80=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_7_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>vSAJNcS7nsnlVXjsEdeNcGU155picVdiEhvrbzc5QwhoEubbYary10Ic9ovtc53gv9NFxM95uH+oFndN/6zgD6RF7YTiyaKDG/SIonFJRyhao3V3UTzUZKD+yZlAXyOjE5JSiU7sPY63LjTfBMlorK5TF9JegjAsH4xStfiO7CE=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_8_PLACEHOLDER"
		},
		{
		"<RSAKeyValue><Modulus>sr968fFdjs6vBwRm9eMuJRQHDyvQbbsccHc9xVSg+mGXHpjWFIKKKioFqSc5O9L9gyvBMH9Ld/w9UnHrB/BZX5asaUOq3rgv7K9XVi62fi4WQgfAQyye4o4Uclk6DQ/0V+l6f0MjVNwDESjotgSmko4Dj7PJUEy+PmBculFrxgU=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
		,"CLIENT_PRIVATE_KEY_9_PLACEHOLDER"
		}
	};
	string[] serverKeys 	= new string[] 
	{ 
		"<RSAKeyValue><Modulus>p76vCX/ZF0Stg014oiz0YNHH2non8kEJfC+q4ZlOdhUhc0dVzvMDO/HGLofhxREZdrDA9gNQ0FaA0wkkhhcP8SMrwxGw2HJDo1i8Ptgpmg4VMRo0uHGvFluL3AdqUXIBmuTMOdJrpgT503oVtNmTd6rB8yD+5gTWp52Ud9eaLOE=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>i9Vo5dWQ+pRou5MSCWQ0hXrCYwFvgKPu1ea5iSKzpU0Ytt1JvvSUVL/2qlZzD0RmFR+dfMMirpgq4XiYQCSO5qIlhbQ8zfXhRTY/Bm+JyqCbL0QV7Bk5r8DIAmU/kt56a4jsgWrKpHAXggHLOAtpYLznIFcglOChBKk7HOfaMIk=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>h85dx51nBufrcLjLVR+gp5y8qeoTPqpqZWk+0rdbcnwjtTDrRvirWRM6Z4oIVNByJOtyvWVijTfxx1Tb2/eErF5xvey+AmjAABadPTgH0yls3J3Fw1YcMhmwYe2nv1Ms9kxl+OnFVtoTR8shocOyI/Dd0pJ8KHDibq+rb24pZKs=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>rivfFtUjY6/IWMjKkaA4gHezkuOYCqNlnoOAgJNiiDpAQLrwUnXAAAJuPsgu8dwGzXXFnp/cc2QssmTQI3xijtTV8Kms4+UnUqsFFU9IyWKSpTCYO2smmLw7yCJhreNBVoJrfy5Ly2cjo5nhf93WpVUMy2UkeUeJFmg+LfV9s/8=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>jGKakoKWNiaj+Avp8Mzk/p/5foT/nFj+4Yi8jJYR51T+2dOYdTmRSfo0RRz8m6ADT1uAVuDe8NOyjr4uLWdpkd01oV98+DCrZQEjnP2pUQr2E7yk1Vm/9HJhEYcA7skRF2hP7PeiY31nT6bjmWQk2xSh/RaS71Eb0IxP6innots=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>sf0EpK8jPueE5VBVSkpBu/LB1uio4ZqZIHb21EpCDBVzGOm+YYloEur/W8Qb+znn7wt43lAmtQ6Npgu3WLnM+OUZOqO6eHhS9SmbO2Z8t4ZiQ81lxh5XkoZQAmv/W1gDgAjMMiUBZvkBQwpp6Z0L6JD6sMwsgV4aiDYzk+lMpVE=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>gig4Ld6EiOpdf5qpdNZxb/uJyfODvxUylWARCztVhU4E9OYkUrAXNWpPRla19uzgz1KuUZJ+8dl8PP9ev/z5FsLyWaI+kRVH2rPNVvMTnt4ToE/CJSRr7LOThsftMJ/iL8LqmHZ5jdkDEf5y955cND8v6ptWNdY+rUO51QRqa48=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>xgyks/tH6zQTT1Xlrew7imQDmx3kZ/qJwLLLDNsn51kV+Kw49JyKRihpC29WAjfXqElVilSV0fh5WKGYmRJW88q/VkdHrhqxD/KKRCHC5G8mXe/LDfm3OuMNx1LsyA5hVEuOIKtFaivf0SFqZtxuPisKnsOuCwJon3SL+9UhXE8=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>6S1sBlDhjhZjHRtRsFBgE6F8E7kB76ONAfTuYsLlciMj3glG3yI90xqGeEVTPZeJ4Okqfxm4xTZOTvSB8Fyaq0b/mSSJpbByBEjQ4dA6sJ+ZFsbvOpAgb/MNjmzKr6c/yL/FZ91GjXdxx66hbblr2HLGvM0/6dDdJ9REkV9JtMM=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>",
		"<RSAKeyValue><Modulus>hyNygHhkiciU5wmjITQTOib6fAwePKiY3MrdvxSnBPN2Sduw0GuQZD/y58WV8zH0q9g2NCQnpplfVAVDzpZa1HYhzwjkZmLrTXDP3xtgdAT1REIuYfWcguOv13Jeg9xDG4+bFGLivCFHTb/cfE9SHQONNn07sTh/5t/l90LEfrM=</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>"
	};
	//*******************************************************		Encriptación

	public void GenerateKey()
	{
		RSACryptoServiceProvider RSAKey = new RSACryptoServiceProvider();
		
		string privateXml = RSAKey.ToXmlString(true);
		string publicXml = RSAKey.ToXmlString(false);
		if (debug)
			Debug.Log("Keysize:"+RSAKey.KeySize);
		if (debug)
			Debug.Log("privateXml:" + privateXml);
		if (debug)
			Debug.Log("publicXml:" + publicXml);
		
		
	}
	
}
