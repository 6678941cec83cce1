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
		if (debug)
			Debug.Log("NetController:init resultMethod:"+resultMethod);

		if (_isConnecting) 
		{
			if (debug)
				Debug.LogError("Netcontroller::init ya se esta intentado la conexion");
			return -1;
		}
		Reset ();
		_isConnect			= false;
		
		int idCall 			= _idCall++;

		int rndId			= UnityEngine.Random.Range(0, totClientKeys + 1);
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
			Debug.LogError("@@@ CallToServer "+(msgC == null || msgC.Count == 0 ? "" : msgC[0].ToString()));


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
			try
			{
				sendMsgCBytes 			= rsaServer.Encrypt(sendMsgCBytes, false);
			}
			catch (CryptographicException e)
			{
				// One RSA block holds the whole call: a longer call is answered as an error.
				NetResult nr 	= new NetResult(netCall);
				nr.error 		= "CALL ERROR " + e.Message;
				netCall.resultMethod ( nr );
				return netCall;
			}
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


		string[] args 		= msgCall.Split ( PARAMSPACE );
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
				_msgM 		+= PARAMSPACE;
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

		string[] args 		= msgCall.Split ( PARAMSPACE );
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
				_msgM 		+= PARAMSPACE;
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
		string[] msgCData 		= msgDencrypted.Split(VALUESPACE);
		string[] msgMDataM		= _msgM.Split(VALUESPACE);
		if (debug)
			Debug.Log("@@@@@@@@@@ msgMData:"+msgMDataM);
		int totParamsC			= msgCData.Length;
		int totParamsM			= msgMDataM.Length;
		if (debug)
			Debug.Log("@@@@@@@@@@ totParamsM:"+totParamsM);
		ArrayList cData 		= new ArrayList();
		foreach (string param in msgCData)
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
		   "<RSAKeyValue><Modulus>szFAr/Jnyrv+SNsMBVPFWEmXfIDy3vjuFNoQtuOWakwJOAVOlcHKlLrZyQBHzb+lxLhdas6bSrI0JQ7gLgWlbqbOeBR+hY4IM8HzMWw4sQmVufCJMMNY1kSLLc3fA93E7ieGDWeGhB6GyawOF3lmfRb0wtmUwtTLG2UPCb7HXD8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		  ,"<RSAKeyValue><Modulus>szFAr/Jnyrv+SNsMBVPFWEmXfIDy3vjuFNoQtuOWakwJOAVOlcHKlLrZyQBHzb+lxLhdas6bSrI0JQ7gLgWlbqbOeBR+hY4IM8HzMWw4sQmVufCJMMNY1kSLLc3fA93E7ieGDWeGhB6GyawOF3lmfRb0wtmUwtTLG2UPCb7HXD8=</Modulus><Exponent>AQAB</Exponent><P>36YRGRaP+6WfwYWoY4tmSin0jj3tAC1CDD6VJ07JdSu3VtzcwKxjUNSoCOJBPldS0H5KtjX+V9U2hm3ZjaoIjw==</P><Q>zRzswC4bvSzzH6WRTV98JzdQ7GGjMt8FScESUHeXjWJ7dHJ/CafmffxGUDivc9Ug7cES3sjCJ/n0PVM5dghpUQ==</Q><DP>CT9+uYDbV1aT8paqTeN3yV1OxYr9/+HfN05nMIbrgbLbE/ZyEm2Odcs1X5irhf5qaECwqjQ1XkBszsZAFsGPNQ==</DP><DQ>w3BiLiRBDhp8dpUeRGlNNVjB5NqL1Hco5MPxHXc2kuNZ2vUWEy9Gspjkrp+0nlxgCetEfb8xMUI79QsN32fYYQ==</DQ><InverseQ>lNDoScREJK9a2jfcV+psj7VYLEG+FAHOX7RMq4MqD7MIJTmQDuHzEfWU4asHWZEjP9LqwQtt0tQIcbwVPWsSeg==</InverseQ><D>kgmK4ZoaErTBmVjD5DeQdtKLHhHtXeDcD6xkwNicRocvYDObBxvH4Qyi31hWLI2LKNbkc15sWyT+sFD+TSOW3UivP++yxyAnM7Td470HvV54KY3LWGshqb8pgNL8AwXLBkkx3fDx9WnvGQ7yUWE+oE1mkGCkLMRcC5E6e+GeOyE=</D></RSAKeyValue>"
		},
		{
		   "<RSAKeyValue><Modulus>s8pAeEe+umHwam3ss+X7Oc15d7vkovNhx7gwy9al7vYL/qp4nrUs+Va4/OnRAeReYxhxh+Hxj5TcUy2gh2UAej9O/Jnq2RPfPiDqWVes2mLNE0CDGannBguZUA5k7oxDtVFHe1CRZMOiZ/6QYt5r7h5/oPGPy45Q0/oAXdnRq7c=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		  ,"<RSAKeyValue><Modulus>s8pAeEe+umHwam3ss+X7Oc15d7vkovNhx7gwy9al7vYL/qp4nrUs+Va4/OnRAeReYxhxh+Hxj5TcUy2gh2UAej9O/Jnq2RPfPiDqWVes2mLNE0CDGannBguZUA5k7oxDtVFHe1CRZMOiZ/6QYt5r7h5/oPGPy45Q0/oAXdnRq7c=</Modulus><Exponent>AQAB</Exponent><P>4bvSxhGW7bcNj6vRR8dAGzy67Q3rmICdpT5jRmpJMPy/GsH/8bHNI3JREao3K4EM6HE1+lSlgThhiIjhDvlVOw==</P><Q>y+Vwor4DQyOM1qOSQMUQ/PkxcjtO5LDzKc0C04/wxhcDaxSNfj+8S/ecthtzNeqSMYv6Eu5I/gbka8juxS6rtQ==</Q><DP>HTYyK4GhN3gF4D7K4XAOgrfUNNMlVuHmBLlTHYyplhZPIMZUOdHZiynDBfcyFoYnxnjIFHIZzOQf8wxLm6V2ew==</DP><DQ>KzrHKcoNmQOFjdB6Zr8hffE7mZOXg4c81wT/b2maS/V/JQnjgfvzaUvjbvzc7XaBbn3WFINu+GTvsyaT8TyW7Q==</DQ><InverseQ>bjSNh6a5BJ5mQOtZ7Cmk7dRuYAXc3UYzm8FgWXaMTUE53NHdtLW3pcVioL4qxAFZMI2Q0OXb48dcdA7a2VUQnA==</InverseQ><D>ne2rc/yRrWcaqGKm6d+7LqsvZ93EmN7xpV5GfseuOponLyzPh5neR6fGF2PMFL1lq+Zs08/FQTqhzu7ldAlkwIQ29dYM+NCx4qCoPgQTsIW1AJIXI9NCEhl/D2OD19y0obHTISGPSjpQ4gn/SM+E1eRAMKpaWlRCN18GVfrjbwE=</D></RSAKeyValue>"
		},
		{
		   "<RSAKeyValue><Modulus>06NTJo0cVFM9IMY71I0c9B5ZpWt/K6p2SaDRoVw0uyqysXkV6cATOoPXFV68/dxXVyltnfilnn92t0Q92MAPZzAdVIsKhhb6cQ8kwPWdKmu+2+Mmur8BUTuN/o1d+Ij+pzIge692IJ3ydeOYy236ECqsm3RfKL3+CqlT/cHqCeU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		  ,"<RSAKeyValue><Modulus>06NTJo0cVFM9IMY71I0c9B5ZpWt/K6p2SaDRoVw0uyqysXkV6cATOoPXFV68/dxXVyltnfilnn92t0Q92MAPZzAdVIsKhhb6cQ8kwPWdKmu+2+Mmur8BUTuN/o1d+Ij+pzIge692IJ3ydeOYy236ECqsm3RfKL3+CqlT/cHqCeU=</Modulus><Exponent>AQAB</Exponent><P>66UjnRTHQEP2uVaCNlYe4ePeorNY0doVgJRk2p4G1d1B4Z1tkNxtPHOSRnrM9arVGjBozZS+sVZxZa/KzQsu2w==</P><Q>5etQERk9UJZS+H1l5dwMnG7mM/5JrHIKuz5PKJn9VPJGgZFoQmQkwhQq/DBCCbONtw2ljBkCQHlQ70hP6y8mPw==</Q><DP>6nZNkSXzewYknxRsSxQ1dhz8kHZSkbqkWmNMVhmWQ4T64Dl7ov8v0U5M5MOa23U2w/AW1zaA5oJUIhFff9T4sQ==</DP><DQ>au1wFDOnx2XR+ozfKfKXztzopL+bZd63zPMif2B2Z94xGisU0OOgEL6uaxDKdZaSztJC7o/m8zM4h8AaoucPow==</DQ><InverseQ>i0wNjWEq9lx2tck4h6WuXUhwb6kYk2AkIRixdCTM7xkkjzI4cdxzwrbGCn0asEDw0cegP7HmMAaVFdu3+9meyw==</InverseQ><D>AWN68i/O1cbOCd8DGXvriraARBOWfATcTdNeTL68IdY/4eY3fJckCShASwWaG9hMQmglLfoprAaOEtnBxiBMeY/LQNZyI+9rWpbEJwgWKaIJKYWNZyFVjwK+idiqMxZDHOKit0HgoBTvsFJt/OSE5PhHP2nDbDjsvNDA4ZZ4rqk=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>0LME+YhdwsyJLCywI2lg6C5baWztwYuK+w0aaVXPbbWtlb5akapTbmRbTml78VBMBARqHFoNBRpPVYQCCGF1Qe2kEAIazuuB0e2JCJIJnw5fLkErdUbptAfiXenoSqVByVkk+Tqgh18oud5jxAcyynnCWGUELXrH7QaP1HHkprU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>0LME+YhdwsyJLCywI2lg6C5baWztwYuK+w0aaVXPbbWtlb5akapTbmRbTml78VBMBARqHFoNBRpPVYQCCGF1Qe2kEAIazuuB0e2JCJIJnw5fLkErdUbptAfiXenoSqVByVkk+Tqgh18oud5jxAcyynnCWGUELXrH7QaP1HHkprU=</Modulus><Exponent>AQAB</Exponent><P>6YqS4ZytjbEXBk8Fchlcx31/+I3SHaRFNtkbjsJYakU9lnrUSERJvpzYgaZDF3Bie+7rVHBQE/slnSJ9puTl3w==</P><Q>5MTfr9uwNdHGxRx2g9XD6nHLf1+JqTJ5pr4xDDH8V4cNoLyEHLf//AVHFQM+pquu9ZN/6UJqQqfM7R90IfC96w==</Q><DP>uVAXGuT7JhqmXYAonxAW+cjQ2caXOqQVs970qgP2qmTE6PoQJkPhjFnixoXKaPfpfdPocjkooaJAh35N3Dd3Ww==</DP><DQ>E85ft3ADv4Ub+nDOafeV8LRNdAeneXifQ6pvwKiLOmC880+e+IWNqhoi31Talb+DdEuC5YUUghTZDyaL/WxEZQ==</DQ><InverseQ>K87nf3YGI6Se+m3KzedC/vozgfhq6ZUiFGGwu+NvZMKBNVLmDRvIwojRt7C3FpwIwK4/WODgOBT5OlbMvwGIqg==</InverseQ><D>mSMTPmriqeLdsK1l3cYgVp5Vcyl72G4lYAwAWlSd7VnHcr6HxKUfrTw0h3f9e1e5P6Vhm0Y0kY75sb04pJ+mopOayh/xAmkfulIiLqAJDLmVW+rhB2MkBgOvq5asirwJ5bDNphu99YF5R1HkiWkKJGG6TrFwIbXe8HIv0GbO3g0=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>qX8aOLBIDpZIoR0N9Un2VJRKoxF1XQ+8I3xNVrf1Jq8DGsQsL4HPo01KvAD0ZSdg2iDFsPBbPr5ZJF1UwVL43R+A6ka4oaA8RSWcUsbtWH08MtoTddVkBJ4b4/3mPQzXfyU0QGpIqflG6SYvOWRvGp1+y6DDQmx0UR6yeoSLGM8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>qX8aOLBIDpZIoR0N9Un2VJRKoxF1XQ+8I3xNVrf1Jq8DGsQsL4HPo01KvAD0ZSdg2iDFsPBbPr5ZJF1UwVL43R+A6ka4oaA8RSWcUsbtWH08MtoTddVkBJ4b4/3mPQzXfyU0QGpIqflG6SYvOWRvGp1+y6DDQmx0UR6yeoSLGM8=</Modulus><Exponent>AQAB</Exponent><P>3vo06VrR4q7bgL455TVL5J8XOR6DeXOeciW0uGWvVSIy9N8CkmEgd4c3YwFX7yleRpd5oOdi57zi1wV3xUM8mw==</P><Q>wplDQ3FFTJwy7od6ZGweqpIoFjUdCs+mefMuPOmxwxPPloR7Tgw/GKEihmspBFHfLl2OdEJL99FZ85IrAB5F3Q==</Q><DP>ENyi+7KehKHsf4PjJO4u2w8c1nj0QE76AG/RhtBJvgpkCBiFPUSTC/bxvU7ws2lRc80oqX5WAGhMTy5erFA1WQ==</DP><DQ>LT18Sb2Xosvde167sYUBTB5We3M1oUHNLiS+5yJdVUDRzehW0jo+oPc1E5LuIjb2b80IRTb0elSNWPbuUES5cQ==</DQ><InverseQ>lV7le2Bncz+8Sf/FsoAcG0XryUPKzDTntjede031gsQegPF8WA3QrXWbCHXz3mM+c7cN0fvyyWyMvdzPPEasng==</InverseQ><D>jRF1MHM/NazMvBMjd+Bb/V8Ck5/HL3IWIu6kq6Uli1Gj4tYc9Fk1CHQe3ERrI/lXOZSHFNGnD5x7MrHfBZvZ9UxkoE+FOF/x0piFlRkxZdB2GuaC7La96+3rZCPS8zQyZzLZtd/ovJCq14o5giq4PHwt1KtOYaimIYsyYBgBM9k=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>3SySeanT4xx75M5cHT61/n7yF36eb/3ZPADOXUEkttzkWJG64XkXXrPpSxr4OCJ5kcq+xcKzKN2TKTq0RRNEQhDpe/Tv0yFZQ/u3P+tie53/DWC+LECXbJ7lyfdbNL+TjzY9kcRbhJdmDrZR9NwwsFOtnbUGfAfH06OjCoodaN8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>3SySeanT4xx75M5cHT61/n7yF36eb/3ZPADOXUEkttzkWJG64XkXXrPpSxr4OCJ5kcq+xcKzKN2TKTq0RRNEQhDpe/Tv0yFZQ/u3P+tie53/DWC+LECXbJ7lyfdbNL+TjzY9kcRbhJdmDrZR9NwwsFOtnbUGfAfH06OjCoodaN8=</Modulus><Exponent>AQAB</Exponent><P>8Cb3C2Hx/dT6pLH+zOVgv6uOLCjHH/uJBWzB7nPnDKrnwlX0oSGUl8EGzh3d756xVFza+GpLZNZhG8gKjNdsLQ==</P><Q>68T/sTrS1bAen+wT+iT8n/X3HmerqiUe4/2YQcAOW0DKm03FBiUCRA3jjWpQIltmE6JeOm1c5U9rzcadh9F0uw==</Q><DP>plCl6JklaUA1cRfgOXBlp3gdFxIKjWi7BSnDyOs1yT0XEixLJchGyy4gE2D10bwaXS2NbFrY6fXZ/M52GAIc5Q==</DP><DQ>JKxF4Xl25go5GUMNcHFkYjVONQqHJzYS8f+2OTP4h7UyTqnwJZ6IFbHbXVnWESIKZK9y3L+6HWkXKbDlPAUWlQ==</DQ><InverseQ>rqEx6cQOyT71+8zK1syjdmU4IddA5H+DOxpudD1LNGG2mvh//58KLZVSS0qd9mM/a2sfwKOOaxXbBbgFif50zw==</InverseQ><D>NnnaAhlwVQoZAfxJ9/IQRYTjACJxx8fQj9Tq/1EiR+AUZjROwWZf+TV7CsKzzK/BHcXAQ1l3Y2Nf8dHBwRnDv8TNhNigrG9DCNpcWyAOjDR0OSatUHb7PewtYRS+d/2RHPZEvlQ7aWrBCXVLKal41SWHqL3f5stYcyu2BaJEd5E=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>tOUmwpk0ZmMxsMCpu4EwzmDYLWOgUBgko1+elpMEqd769IOhT4ufuVA4JNZi+5HorLdo9a0+qRidkKTFCYBg+zssjZuwg4OG6e+yukpvasjdsVSObso80/pId42WDzyVx8oV/RnrBGnbuLgpSK/ZjumGvyPrY91OBp4yuLa+zp0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>tOUmwpk0ZmMxsMCpu4EwzmDYLWOgUBgko1+elpMEqd769IOhT4ufuVA4JNZi+5HorLdo9a0+qRidkKTFCYBg+zssjZuwg4OG6e+yukpvasjdsVSObso80/pId42WDzyVx8oV/RnrBGnbuLgpSK/ZjumGvyPrY91OBp4yuLa+zp0=</Modulus><Exponent>AQAB</Exponent><P>2Dgda31G703PQQDTnrBsRMdJxxNhJ4EBTdlJj0RZvgc08vus43N+7IqMNjNoEtJb9LRZKDSrvBoujbniehf0sQ==</P><Q>1i1HZdV1LuIq4mcWy7MSMeH6tv3GXafPsoXFKgi54ScFGwgmq2r1WkFIZNafyTtBJR9xGN8/GL0IVjXDU05jrQ==</Q><DP>kqpl0m71Ogh2yKot4hvcJT9lnUNZCLnqT4tP6X28vjkXQqdTXCoQ85T7jRyLwRCuTaw0OiCYSY0c/QgVRyqO0Q==</DP><DQ>Px5k9jvsJv78SHC9JRcG+7BvZNJxTVSRPzlxG6wqq5IGTSsfylDhMdIfdahSusk9r6UOfZf9TlsXQ+DgSYLGmQ==</DQ><InverseQ>wVy7hr6pnJbq+8HO8+axN82Y/yntU6ZWOheTkYoogOYhR5nbTa2SVWf5YaBdIXYNsDvPB7CBDRD2TsLtfKzxhw==</InverseQ><D>qt4IzqeIJ25q8VoK+WH+h/JSQA1q0Dz93pPjaLdWIF7PDUeIh2qLZK+xWJpoxNf9v6c/LVCHb5Igww/gTilFcHLZbF46Vq4SgE+oGtK2cHL1shioHTnSvTzyjGJ4zbLQrcCIJ1WAeGWmDQK1Erb8XVyi3U2n2lt0XqLB2IsxVAE=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>vLVW0e9wp9n0bSG90gKXeOsUKTfbjSZ/tC4tw546PrMZ/ufuUZPmY7pcP6YE5BtPHl+KNJOm5pm8z3OZOoiCMRhINVWuadD9R2lTGWXIEP6u45u9WzJ0/Z+5lJ+dL4pylLwrSVKJJQBDMah2aZAdXg0hsg9ift7/+o9FXWFm3d8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>vLVW0e9wp9n0bSG90gKXeOsUKTfbjSZ/tC4tw546PrMZ/ufuUZPmY7pcP6YE5BtPHl+KNJOm5pm8z3OZOoiCMRhINVWuadD9R2lTGWXIEP6u45u9WzJ0/Z+5lJ+dL4pylLwrSVKJJQBDMah2aZAdXg0hsg9ift7/+o9FXWFm3d8=</Modulus><Exponent>AQAB</Exponent><P>8dUKmh9jDw/6YT/ZJiyKlmhZ+qxDYuaoqu8Uh1Mx1plOqNFz0FgzwnALoXuF0PPnlCCgwmyRDYTUBJWfQQ7iew==</P><Q>x8OOK0bnAVPyRW18fjAzh27RcnRjGbD08Ijxp2oy9yMIFdHkFVQGF9rO5MM+D2/jMdV4Z4fDukbfoWQntOf27Q==</Q><DP>Udc6XkxO9tL+dhjogS3DvQEVqmrP51GONULx3JZAIJMDdshjfFfNNHk8xmqKL9vLPGsKXKHnOP8BzYdhPOAvrw==</DP><DQ>AVNv9yOSVvTqr8FJSUEipmx64WqaWcpN5ebSy8ytp+xImnR5MhcLr07ZfrU5DTst49/J284P44Wi6FxU0yOTBQ==</DQ><InverseQ>NuPapoyDn5kl1Jk6k7lpdymMVldaSvDiZTDWNPko8AhRmF5eZviJArfcZ9MHTB6nXq5r0shzIaiQQ51mlQoVZQ==</InverseQ><D>lJwOWlfBFT6sogDvduK5nO0sPGWTzi3iZefz/FiwL85mC3tlD/N0fVc27Jz2vxjOjvHYah1ZU8MAkTLNGe6E738Wtypc0jyfyHz/hBDfTy5oU9DJcfrC8qmHYwB7DTLeJiVyGGuN8tU9JIl6301qzJRAvjD4N8d8UNfKwhOr7Kk=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>0PULl198Eowp+cl9dogTVOqp9hL32inOjuslPbOwY32jBYC9kZ33gbi1mct3phQCeZNCBrNxyaM0eoxLN2IiWe4nPE8bApAtlOdsB7Vt0HX+/0Sl6VQMTtOjZVYl7fRqRLXly+Ef+wkP/BotazBYAz65GcHhHRxriGkvKCUOcD0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>0PULl198Eowp+cl9dogTVOqp9hL32inOjuslPbOwY32jBYC9kZ33gbi1mct3phQCeZNCBrNxyaM0eoxLN2IiWe4nPE8bApAtlOdsB7Vt0HX+/0Sl6VQMTtOjZVYl7fRqRLXly+Ef+wkP/BotazBYAz65GcHhHRxriGkvKCUOcD0=</Modulus><Exponent>AQAB</Exponent><P>+QGB184IhLkmsJSZjuh2wvSZGAfN0aAxSIDSV0HhaH1M3986aNOISfh8JIjktQlo7NuRHXk+L8hkYRJ26Z+sLw==</P><Q>1tOQw3JSa/KST6DceBV/Gk+gqoxOkoRR2lJXy9/nX5JuVqKsdEf6dPfw46nIn92DJr1MQqT/a1bF4mQe9HfzUw==</Q><DP>oL6DVo/v2dY4jrdvJd0VhacnCWdIS7HQ/tACeUfTPoPc04ykhTVA/xeE9ITWt7O6Y2UemdtB9NC1VCD6WLi2Cw==</DP><DQ>QIrr0WzFip0kjDv+QS3kNBl8YgEpkiejF/7pVd19fF9YOztAqOb/PqlHfH8EQdOhlcAF63f7LVqytWPzUOvA9Q==</DQ><InverseQ>p4SK2JAea2HaobkYMJmPcEVCYRO8Efu90nRGrB05ZcBKkPNVXt0KDOa5eNVPG0uj9ickOsuyMJa80lL/GP7Khw==</InverseQ><D>MvDaX4/WpornHM8jOAdadyQyRRxAsj3o7myjCpTI1qhlWs0U6fARy90k4JZ619Ee/VaKDSon/lk8TPfwylKxPrw9mY8QKjc3qE2IvyFAgZEkT0wzXLvLzZuQWC5Kv2k9tTGKP+Wn1U90vCNM9oYN3vETjcTjhit2W6lkgrysJR0=</D></RSAKeyValue>"
		},
		{
		"<RSAKeyValue><Modulus>pRdl8PlZ/jIJzXVCoh5edh6pFDoCOx1GQRvuDeEEpjkRuDKtbuA0ura4h/vZOs+l6uYlyf0IjqSrm5kd9nrZNdxJcwjmOV/lIivBfBzeHcUZHL9DosjvspT43iovUpIxjH8OFl53YtGcjGrUdnGXRtVggkqGOWg38zp+gnGycoU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		,"<RSAKeyValue><Modulus>pRdl8PlZ/jIJzXVCoh5edh6pFDoCOx1GQRvuDeEEpjkRuDKtbuA0ura4h/vZOs+l6uYlyf0IjqSrm5kd9nrZNdxJcwjmOV/lIivBfBzeHcUZHL9DosjvspT43iovUpIxjH8OFl53YtGcjGrUdnGXRtVggkqGOWg38zp+gnGycoU=</Modulus><Exponent>AQAB</Exponent><P>1CW7wketE4o4thaz6629JDDVf2t68L9LkePbf6Bizim/92ZUjCr+Q9y/rf9b2QN2PiXb6awHbn6oINOc2Jfjzw==</P><Q>xzeWsf5c3tAdjbd6AXoZck0HqSCIpv+tngnzRf6I6KfCccDzIkUhN8vDbFDKZ3majgK48MjYpRaEzW2KB2XVaw==</Q><DP>Qw5GQct8FoALGuskJat97HGPGj5z1qLwlQWLvNSKRpYFuoJa2Q9B3VtqLupXMsoYVt6Km1qn4rIgHHgmzIN+Gw==</DP><DQ>U4VGtJEDtpZiDYwipoPeL0GEOK/fGsSOsXdSesHf/Ep5Bt/yDygUaSQQZlToxsEAvxD9IFXUHkJ2ovmNqNRUyQ==</DQ><InverseQ>YutTOtcSlpmOe4NHZ1OEvhowz4r/czMZt7xwurnW06QbufmIQ7caXKN9QVaFAyZolV8RZCqSwwvO/5CpZgKUrw==</InverseQ><D>OzXeIQQ9i5bEv0SsJlsABBtRBukbPbptJRLwWVf4A+n5+fdrDpYpM0Ivgs4IBjjNSCdNLFmtRQO4bLEI9wrudfhG+BR2Myx1mFZThBpGpNcJZVAYAWdyEzwzME0gIVPS6SsbwcuOf08HnIOdQOmrfe/meCk2f7SEQNy9MOdcSw0=</D></RSAKeyValue>"
		}
	};
	string[] serverKeys 	= new string[] 
	{ 
		"<RSAKeyValue><Modulus>66MPsoPY/wk02w7s/NXgiLJKxVXcrtzi2De67qH8Gh9BBqHWA6k4SNFAy3LsphIGNUtSX3TATgz9aXUChSqjHQy3meO3AU6MRWWXfApDlKjbUPbUJg9dX7l8TMJf9yh6jlVC/8l7SDgpoi1L+LO4gDJu2+7CyuRcrNpHIBjHx+8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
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
