using UnityEngine;
using System.Collections;

public class AdBanner : MonoBehaviour {
	public bool debug = false;
	public bool autoShow = false;
	public int MyInitialAddTime = 60;
	public float interstitialTime = Mathf.Infinity;
	public float pressAddDisableTime = 20;
	public UI2DSprite addSprite;
	
	public Sprite[] sprite;

	private int _myAddId = 0;
	private string[] _link = new string[]{"details?id=com.dalnedex.physicatLite","details?id=com.dalnedex.coinflip","details?id=com.dalnedex.dicehd.top.free"};
	public static string ADMOB_ID = "YOUR_ADMOB_AD_UNIT_ID";
	
	private UIPanel _addPanel;
	private bool _firstTime;

	private bool _isShowinInterstitial;
	private float _showInterstitialTime;

	private float _addPressedTime;
	private bool _isAddPressed;
	private bool _showBanner = false;
	
	#if UNITY_ANDROID

	
	private bool _adBannerReceived;
	#endif

	private static AdBanner _instance;
	
	public static AdBanner GetInstance(){
			return _instance;
	}
	
	void Awake ()
	{
		_instance = this;
		_addPanel = gameObject.GetComponent<UIPanel> ();
		_showBanner = autoShow;

	}

	#if UNITY_ANDROID

	void OnEnable(){
		
		AdMobAndroidManager.dismissingScreenEvent += dismissingScreenEvent;
		AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
		AdMobAndroidManager.leavingApplicationEvent += leavingApplicationEvent;
		AdMobAndroidManager.presentingScreenEvent += presentingScreenEvent;
		AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
		
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
		AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
	}

	void OnDisable(){
		AdMobAndroidManager.dismissingScreenEvent -= dismissingScreenEvent;
		AdMobAndroidManager.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		AdMobAndroidManager.leavingApplicationEvent -= leavingApplicationEvent;
		AdMobAndroidManager.presentingScreenEvent -= presentingScreenEvent;
		AdMobAndroidManager.receivedAdEvent -= receivedAdEvent;
		
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent -= interstitialLeavingApplicationEvent;
		AdMobAndroidManager.interstitialPresentingScreenEvent -= interstitialPresentingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
	}

	#endif

	// Use this for initialization
	void Start () {
		_firstTime = true;
		
#if UNITY_ANDROID
		AdMobAndroid.init( ADMOB_ID );

		if( autoShow){
			Show(false);
		}else{
			Hide ();
		}
#endif

	}
	

#if UNITY_ANDROID

	void dismissingScreenEvent()
	{
		if( debug){
			Debug.Log( "AdBaner : dismissingScreenEvent" );
		}	
		_isAddPressed = true;
		_addPressedTime = Time.time;
	}
	
	
	void failedToReceiveAdEvent( string error )
	{
		if( debug){
			Debug.LogError( "AdBaner : failedToReceiveAdEvent: " + error );
		}	
	}
	
	
	void leavingApplicationEvent()
	{
		if( debug){	
			Debug.Log( "AdBaner : leavingApplicationEvent" );
		}
	}
	
	
	void presentingScreenEvent()
	{	
		if( debug){	
			Debug.Log( "AdBaner : presentingScreenEvent" );
		}
	}
	
	
	void receivedAdEvent()
	{	
		if( debug){
			
			Debug.Log( "AdBaner : receivedAdEvent "+ _showBanner);
		}	

		_addPanel.enabled = false;
		_adBannerReceived = true;
		AdMobAndroid.hideBanner (!_showBanner);
		
	}



	void interstitialDismissingScreenEvent()
	{
		if( debug){
			Debug.Log( "AdBaner : interstitialDismissingScreenEvent" );
		}	
		_isAddPressed = true;
		_addPressedTime = Time.time;
		_showInterstitialTime = Time.time;
		_isShowinInterstitial = false;
	}
	
	
	void interstitialFailedToReceiveAdEvent( string error )
	{
		if( debug){
			Debug.Log( "AdBaner : interstitialFailedToReceiveAdEvent: " + error );
		}	
		_showInterstitialTime = Time.time;
		_isShowinInterstitial = false;
	}
	
	
	void interstitialLeavingApplicationEvent()
	{
		if( debug){	
			Debug.Log( "AdBaner : interstitialLeavingApplicationEvent" );
		}
	}
	
	
	void interstitialPresentingScreenEvent()
	{	
		if( debug){	
			Debug.Log( "AdBaner : interstitialPresentingScreenEvent" );
		}
	}
	
	
	void interstitialReceivedAdEvent()
	{	
		if( debug){	Debug.Log( "AdBaner : interstitialReceivedAdEvent");}

		AdMobAndroid.displayInterstital ();
		
	}
#endif

	IEnumerator LoadAds(float time)
	{
        if (debug) { Debug.Log("AdBaner :  LoadAdCoroutine in " + time); }

		yield return new WaitForSeconds(time);
#if UNITY_ANDROID

        if (debug) { Debug.Log("AdBaner :  CreateBanner " + Screen.width); }    
		// show an ad at the bottom center of the game
		AdMobAndroid.createBanner( ADMOB_ID, AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter );
#endif
		_firstTime = false;

	}
	
	public void Show(bool showInterstitial){
        if (debug) { Debug.Log("AdBaner :  Show _firstTime:" + _firstTime + "_isAddPressed:" + _isAddPressed + " _isShowinInterstitial:" + _isShowinInterstitial); }

		if (_isAddPressed) {
						if( debug ){Debug.Log("AdBaner :  Show " + Time.time +" < "+_addPressedTime+" + "+pressAddDisableTime +" ("+(_addPressedTime+pressAddDisableTime)+")" );}
						if(Time.time < _addPressedTime+pressAddDisableTime ){
								return;			
						}
		}
		_isAddPressed = false;



		if (_firstTime) {
						_firstTime = false;
						StartCoroutine (LoadAds (MyInitialAddTime));		
		
		} else {
				if( showInterstitial && !_isShowinInterstitial){
					
					if( debug )Debug.Log("AdBaner :  Show " + Time.time +" > "+(_showInterstitialTime+interstitialTime));
					if( Time.time > _showInterstitialTime+interstitialTime ){
						_showInterstitialTime = Time.time;
						_showBanner = true;
						_isShowinInterstitial  = true;
#if UNITY_ANDROID
						AdMobAndroid.requestInterstital(ADMOB_ID);
						return;
#endif
					}
				}
		}
		_myAddId = Random.Range(0,_link.Length);
		addSprite.sprite2D = sprite[_myAddId];
		_showBanner = true;
#if UNITY_ANDROID
		
		if (_adBannerReceived) {
			AdMobAndroid.hideBanner (!_showBanner);
		}else{
			_addPanel.enabled = _showBanner;
		}
#endif

	}

	public void OnMyAddPress(){
		Debug.Log ("AdBanner : OnMyAddPress "+_myAddId+" "+_link[_myAddId]);
		Application.OpenURL("market://"+_link[_myAddId]);
		Hide ();
	}
	
	public void Hide(){
		if( debug ){Debug.Log("AdBaner :  Hide " + _isShowinInterstitial);}

		_showBanner = false;
#if UNITY_ANDROID
		if (_adBannerReceived) {
			AdMobAndroid.hideBanner (!_showBanner);
		}
#endif

		if( _addPanel.enabled){
			_addPanel.enabled = _showBanner;
		}

	}
	
}
