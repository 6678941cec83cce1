/*
 * Keeps per-level save data (points, time, stars, result, date, top) in in-memory dictionaries and
 * mirrors each value to PlayerPrefs as an RSA-encrypted Base64 string under a key prefix plus the
 * level number. LoadLocal runs first: it checks an encrypted device stamp, fills the chosen
 * dictionaries from PlayerPrefs or with defaults, wipes and restamps on a mismatch, and then calls
 * the callback. Each setter updates the cache and PlayerPrefs together, then raises the static
 * EVENT_CHANGE and the base Changed(). Getters read only the cache, so they reflect whatever
 * LoadLocal or the setters put there.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Level numbers run from 1 to TOT_LEVELS inclusive in every load and reset loop. Setters accept
/// any int, but only levels 1..5 are read back from storage or deleted by ResetAllData.
/// </summary>
public class SaveGame : Model
{
    #region ATTR
    public const int TOT_LEVELS = 5;


    /// <summary>
    /// Each prefix is concatenated with a level number, so Key_SaveGame_Points and level 3 give the
    /// PlayerPrefs key "sg2_3". Key_Device_id is used on its own, with no level.
    /// </summary>
    private const string Key_Device_id					    = "sg1_";
    private const string Key_SaveGame_Points		        = "sg2_";
    private const string Key_SaveGame_Time				    = "sg3_";
    private const string Key_SaveGame_Stars                 = "sg4_";
    private const string Key_SaveGame_Result                = "sg5_";
    private const string Key_SaveGame_Date                  = "sg6_";
    private const string Key_SaveGame_Top                   = "sg7_";

    /// <summary>
    /// RSA key in XML form that the constructor loads into _rsa. The same key encrypts on save and
    /// decrypts on load, so replacing it makes every stored value unreadable, and LoadLocal then
    /// treats the save as foreign and resets it.
    /// </summary>
    private const string PRIVATE_KEY =
        "<RSAKeyValue><Modulus>tyTtfw8lQ3XhcdPPcBLO5tqXUcVQknKkq/zlaq0ME2LxIxTM8Y6SAfOn/Bus1yXYbN6Xg2bYtvIU1KrjNFLd5ga1UnE+0zynDSBESAgY6UNvEqeBUhLJBZGuHi96oN89vSI866C6q+lp5gjILxcy8AGkQ2lhbl7GvZhZl62692M=</Modulus><Exponent>AQAB</Exponent><P>35dSp/lzpw6ig075sEIbNRhX0I5MFppcNmeSwDfYsjWRxLT728045URlWbUOB3d3HSlXQup0nMzQDghLTqS+Iw==</P><Q>0bDDw5gHivs1gXvuWITStXCjBxYR131cA6oUysd/w9unYs8GHjxD2Q6l8/9elfQGLe70Miap7Bsem+sFbWJVwQ==</Q><DP>ccCM3sR8YFuDtoYxZcjcCrEty/75Gu7BRzR+ZqiC6Hd0h70D/Zl0/r9DSNZiIs5WnVFxAaxCU5unpdv2ZDZQPQ==</DP><DQ>FTxOhwdldCi+oW9YkvRYlnFiwTv18JnMcL6Pvn13rfEXwYTvvK4jvN6j5dLt1EfTPGGfr1iFCtkwP2AMu6giwQ==</DQ><InverseQ>tbdpck/gpsVrOsGRpOCQIx8S3kniw9f5MjjNGEoo0Pj6alJHvCzhIXcXuwLx7AMJ4roIvuaTYx2XHlePXpAYIw==</InverseQ><D>TR1cbxKmgxhAnBgukScqPWQvMPwfJ/rjwZNT2i4RFpyjojzg6pk4e1/oDKxug4zo6zZyn56Pg8C86qslzeNSkREzVIGjcp3Ngg4WdkhgcbAF+mLIy3gju8g3FnG9g0jduJi6gY9xrcW78s+wy0NRqsiYeQhDRMpt7b3ODPM65oE=</D></RSAKeyValue>";
														
	/// <summary>
	/// Per-level caches keyed by level number. The Load methods fill them with Add, so LoadLocal
	/// can load each kind only once per instance; a second load throws ArgumentException on the
	/// duplicate key.
	/// </summary>
	private Dictionary<int, int>	  _gameData_points      = null;
    private Dictionary<int, float>    _gameData_time        = null;
    private Dictionary<int, int>      _gameData_stars       = null;
    private Dictionary<int, string>   _gameData_result      = null;
    private Dictionary<int, DateTime> _gameData_date = null;
    private Dictionary<int, int>      _gameData_top  = null;
    private RSACryptoServiceProvider _rsa = null;
    #endregion

    #region EVENTS
    /// <summary>
    /// Static, so subscribers hear changes from any SaveGame instance. Every setter raises it after
    /// the new value is stored.
    /// </summary>
    public static event Action EVENT_CHANGE;
    #endregion

    #region CONSTRUCTOR
    public SaveGame() : base()
    {
        if (GameManager.DEBUG)
        {
            Debug.Log("SaveGame Constructor");
        }

        // The key must be imported before any Encrypt or Decrypt call. The dictionaries must exist
        // before LoadLocal, which adds to them.
        _rsa = new RSACryptoServiceProvider(); 
       _rsa.FromXmlString(PRIVATE_KEY);

       _gameData_points = new Dictionary<int, int>();
       _gameData_date   = new Dictionary<int, DateTime>();
       _gameData_result = new Dictionary<int, string>();
       _gameData_stars  = new Dictionary<int, int>();
       _gameData_time = new Dictionary<int, float>();
       _gameData_top = new Dictionary<int, int>();
    }
    #endregion

    #region RESET ALL DATA (ONLY CHEATING PORPOISES)
    /// <summary>
    /// Deletes the six per-level PlayerPrefs keys for levels 1..TOT_LEVELS. It leaves the in-memory
    /// dictionaries and the device stamp as they are, so getters keep returning the cached values.
    /// </summary>
    public void ResetAllData() {
       
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
            PlayerPrefs.DeleteKey(Key_SaveGame_Points + i);
            PlayerPrefs.DeleteKey(Key_SaveGame_Time + i);
            PlayerPrefs.DeleteKey(Key_SaveGame_Stars + i);
            PlayerPrefs.DeleteKey(Key_SaveGame_Date + i);
            PlayerPrefs.DeleteKey(Key_SaveGame_Result + i);
            PlayerPrefs.DeleteKey(Key_SaveGame_Top + i);
        }
    }
   
    #endregion

    #region VOID LOAD SCORE
    /// <summary>
    /// Each flag selects one cache to fill. Unselected caches stay empty, so GetTime, GetResult and
    /// GetDate throw for them, while GetPoints, GetStars and GetTop return 0.
    /// </summary>
    public void LoadLocal(OnSaveGameLoadLocal onSaveGameLoadLocal, bool loadPoints, bool loadDate, bool loadTime, bool loadStars, bool loadTop, bool loadResult) {

        // The stamp is the encrypted text "SG:" plus the device identifier. Decrypt returns null
        // when it cannot read the stored value, and null never equals nameValidation, so such a
        // save counts as foreign.
        string Value_Device_id = Decrypt(PlayerPrefs.GetString(Key_Device_id));
        string nameValidation = "SG:" + SystemInfo.deviceUniqueIdentifier;
        bool acGranted = (Value_Device_id == nameValidation);

        // The loads run before the reset below, so on a mismatch they already store defaults
        // instead of the stale values still in PlayerPrefs.
        if (loadPoints) {
            LoadPoints (acGranted);
        }
        if (loadDate) {
            LoadDate (acGranted);
        }
        if (loadTime) {
            LoadTime (acGranted);
        }
        if (loadStars) {
            LoadStars (acGranted);
        }
        if (loadResult) {
            LoadResult (acGranted);
        }
        if (loadTop) {
            LoadTop(acGranted);
        }

        // Writing the stamp only on a mismatch means a device without a matching stamp is wiped
        // and stamped once, and later launches on that device pass the check.
        if (!acGranted)
        {
            ResetAllData(); // another device's levels would read back once stamped
            PlayerPrefs.SetString(Key_Device_id, Encrypt(nameValidation));
        }

        // Runs synchronously once loading, resetting and stamping are done; a null callback is
        // allowed.
        if (onSaveGameLoadLocal != null) {
            onSaveGameLoadLocal();
        }
       
    }
    #endregion
	
    #region SET / GET POINTS
    /// <summary>
    /// Writes the cache and PlayerPrefs before notifying, so listeners that call GetPoints see the
    /// new value. Example: SetPoints(3, 250) caches 250 for level 3 and writes the Base64
    /// ciphertext of "250" under "sg2_3".
    /// </summary>
    public void SetPoints(int levelNum, int newPoints)
    {
        _gameData_points[levelNum] = newPoints;
        PlayerPrefs.SetString (Key_SaveGame_Points + levelNum, Encrypt(newPoints.ToString ()));

		if (EVENT_CHANGE    != null)  {
            EVENT_CHANGE ();
        }
        Changed();
    }

    public int GetPoints(int levelNum)
    {
        if (_gameData_points.ContainsKey(levelNum))
        {
            return _gameData_points[levelNum];
        }
        return 0;
    }
    #endregion

    #region SET / GET TIME
    /// <summary>
    /// newTime.ToString() and float.Parse in LoadTime both use the current culture, so the text
    /// reads back correctly only if the decimal separator is the same when the value is loaded.
    /// </summary>
    public void SetTime(int levelNum, float newTime)
    {
        _gameData_time[levelNum] = newTime;
        PlayerPrefs.SetString (Key_SaveGame_Time + levelNum, Encrypt(newTime.ToString ()));

		if (EVENT_CHANGE    != null)  {
            EVENT_CHANGE ();
        }
        Changed();
    }

    /// <summary>
    /// Uses the indexer directly, so a level that was never loaded or set throws
    /// KeyNotFoundException instead of returning a default.
    /// </summary>
    public float GetTime(int levelNum)
    {        
        return _gameData_time[levelNum];        
    }
    #endregion

    #region SET / GET STARS
    public void SetStars(int levelNum, int newStars)
    {
        _gameData_stars[levelNum] = newStars;
        PlayerPrefs.SetString (Key_SaveGame_Stars + levelNum, Encrypt(newStars.ToString ()));

		if (EVENT_CHANGE    != null)  {
            EVENT_CHANGE ();
        }
        Changed();
    }

    public int GetStars(int levelNum)
    {
        if (_gameData_stars.ContainsKey(levelNum))
        {
            return _gameData_stars[levelNum];
        }

        return 0;
    }
    #endregion

    #region SET / GET RESULT
    /// <summary>
    /// The result text is encrypted as it is, so a string too long for one RSA block makes Encrypt
    /// return null instead of ciphertext.
    /// </summary>
    public void SetResult(int levelNum, string newResult)
    {
        _gameData_result[levelNum] = newResult;
        PlayerPrefs.SetString(Key_SaveGame_Result + levelNum, Encrypt(newResult));

        if (EVENT_CHANGE != null)
        {
            EVENT_CHANGE();
        }
        Changed();
    }

    public string GetResult(int levelNum)
    {
        return _gameData_result[levelNum];
    }
    #endregion

    #region SET / GET DATE
    /// <summary>
    /// DateTime.ToString() formats with the current culture, and LoadDate parses with
    /// DateTime.Parse under the culture current at load time, so the two must match for the date to
    /// read back.
    /// </summary>
    public void SetDate(int levelNum, DateTime newDateTime)
    {
        _gameData_date[levelNum] = newDateTime;
        PlayerPrefs.SetString(Key_SaveGame_Date + levelNum, Encrypt(newDateTime.ToString()));

        if (EVENT_CHANGE != null)
        {
            EVENT_CHANGE();
        }
        Changed();
    }

    public DateTime GetDate(int levelNum)
    {
        return _gameData_date[levelNum];
    }
    #endregion

    #region SET / GE TOP
    public void SetTop(int levelNum, int newTop)
    {
        _gameData_top[levelNum] = newTop;
        PlayerPrefs.SetString(Key_SaveGame_Top + levelNum, Encrypt(newTop.ToString()));

        if (EVENT_CHANGE != null)
        {
            EVENT_CHANGE();
        }
        Changed();
    }

    /// <summary>
    /// Like GetPoints and GetStars, returns 0 for a level that is not in the cache.
    /// </summary>
    public int GetTop(int levelNum)
    {
        if (_gameData_top.ContainsKey(levelNum))
        {
            return _gameData_top[levelNum];
        }
        return 0;
    }
    #endregion

    #region LOAD POINTS
    /// <summary>
    /// For each level 1..TOT_LEVELS, the value stays 0 when the stamp check failed, the key is
    /// absent, or decryption returns null. Otherwise the decrypted text goes through int.Parse,
    /// which throws on text that is not an integer.
    /// </summary>
    private void LoadPoints(bool acGrated) {
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
            int value = 0;
            if (acGrated) // Comprobamos que el save es el original
            {
                if (PlayerPrefs.HasKey(Key_SaveGame_Points + i))
                {
                    string savedEncPoint = Decrypt(PlayerPrefs.GetString(Key_SaveGame_Points + i));
                    if (savedEncPoint != null)
                    {
						value = int.Parse(savedEncPoint);
                    }
                }
            }
            _gameData_points.Add(i, value);
        }
    }
    #endregion

    #region LOAD TIME
    /// <summary>
    /// Follows the LoadPoints pattern, with a default of 0 and float.Parse under the current
    /// culture.
    /// </summary>
    private void LoadTime(bool acGrated)
    {
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
           float value = 0;
            if (acGrated) // Comprobamos que el save es el original
            {
                if (PlayerPrefs.HasKey(Key_SaveGame_Time + i))
                {
                    string savedEncTime = Decrypt(PlayerPrefs.GetString(Key_SaveGame_Time + i));
                    if (savedEncTime != null)
                    {
                        value = float.Parse(savedEncTime);
                    }
                }
            }
            _gameData_time.Add(i, value);
        }
    }
    #endregion

    #region LOAD STARS
    private void LoadStars(bool acGrated) {
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
            int value = 0;
            if (acGrated) // Comprobamos que el save es el original
            {
                if (PlayerPrefs.HasKey(Key_SaveGame_Stars + i))
                {
                    string savedEncStars = Decrypt(PlayerPrefs.GetString(Key_SaveGame_Stars + i));
                    if (savedEncStars != null)
                    {
                        value = int.Parse(savedEncStars);
                    }
                }
            }
            _gameData_stars.Add(i, value);
        }
    }
    #endregion

    #region LOAD RESULT
    /// <summary>
    /// Defaults to string.Empty rather than null, so GetResult on a loaded level never returns
    /// null.
    /// </summary>
    private void LoadResult(bool acGrated) {
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
            string value = string.Empty;
            if (acGrated) // Comprobamos que el save es el original
            {
                if (PlayerPrefs.HasKey(Key_SaveGame_Result + i))
                {
                    string savedEncResult = Decrypt(PlayerPrefs.GetString(Key_SaveGame_Result + i));
                    if (savedEncResult != null)
                    {
                        value = savedEncResult;
                    }
                }
            }
            _gameData_result.Add(i, value);
        }
    }
    #endregion

    #region LOAD DATE
    /// <summary>
    /// new DateTime() equals DateTime.MinValue, which is the value a level gets when no readable
    /// date is stored.
    /// </summary>
    private void LoadDate(bool acGrated) {
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
            DateTime value = new DateTime();
            if (acGrated) // Comprobamos que el save es el original
            {
                if (PlayerPrefs.HasKey(Key_SaveGame_Date + i))
                {
                    string savedEncDate = Decrypt(PlayerPrefs.GetString(Key_SaveGame_Date + i));
                    if (savedEncDate != null)
                    {
                        value = DateTime.Parse(savedEncDate);
                    }
                }
            }
            _gameData_date.Add(i, value);
        }
    }
    #endregion

    #region LOAD TOP
    /// <summary>
    /// Follows the LoadPoints pattern to fill the top cache with int.Parse.
    /// </summary>
    private void LoadTop(bool acGrated)
    {
        for (int i = 1; i <= TOT_LEVELS; i++)
        {
            int value = 0;
            if (acGrated) // Comprobamos que el save es el original
            {
                if (PlayerPrefs.HasKey(Key_SaveGame_Top + i))
                {
                    string savedEncTop = Decrypt(PlayerPrefs.GetString(Key_SaveGame_Top + i));
                    if (savedEncTop != null)
                    {
                        value = int.Parse(savedEncTop);
                    }
                }
            }
            _gameData_top.Add(i, value);
        }
    }
    #endregion

    #region TEST ENCRIPT / DECRIPT
    /// <summary>
    /// Round-trips msg through Encrypt and Decrypt and logs each step only when GameManager.DEBUG
    /// is set. A null result means one of the two steps failed, because Decrypt(null) is caught and
    /// returns null.
    /// </summary>
    public void TestEncriptDecript(string msg) {

        if (GameManager.DEBUG) { Debug.Log("TestEncriptDecript"); }
        msg = Encrypt(msg);
        if (GameManager.DEBUG) { Debug.Log("   msgEncrypted: (" + msg + ")"); }
        msg = Decrypt(msg);
        if (msg != null)
        {
            if (GameManager.DEBUG) { Debug.Log("   msgDecripted: (" + msg + ")"); }
        }
        else {
            if (GameManager.DEBUG) { Debug.Log(" Error descriptando"); }
        }
        
    }
    #endregion
   	
    #region ENCRIPT / DECRIPT METHODS
    /// <summary>
    /// The false argument selects PKCS#1 v1.5 padding, which is randomized, so the same value gives
    /// different ciphertext on each save. The UTF-8 bytes must fit in one RSA block, at most the
    /// modulus size minus 11 bytes. Any exception, including an oversized message, is swallowed and
    /// null is returned.
    /// </summary>
    private string Encrypt(string msg) {

        try
        {
            byte[] data = Encoding.UTF8.GetBytes(msg);
            data = _rsa.Encrypt(data, false);
            return Convert.ToBase64String(data);

        }
        catch (Exception)
        {

        }
        return null;
    }

    /// <summary>
    /// Reverses Encrypt: Base64 decode, RSA decrypt with the same padding, then UTF-8 decode.
    /// Malformed Base64, ciphertext from another key, or null input all reach the catch and return
    /// null, which the Load methods treat as no saved value.
    /// </summary>
    private string Decrypt(string msg)
    {
               
        try
        {
            byte[] data = Convert.FromBase64String(msg);            
            data = _rsa.Decrypt(data, false);
            return Encoding.UTF8.GetString(data, 0, data.Length);

        }
        catch (Exception)
        {

        }

        return null;
    }
    #endregion
}
