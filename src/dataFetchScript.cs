using UnityEngine;
/// <summary>
/// Data fetch script. By using this script, we can communicate with server - 
/// reads the ad network values
/// </summary>
class dataFetchScript : MonoBehaviour {
	/// <summary>
	/// The DB.
	/// </summary>
	DB db;
	/// <summary>
	/// The results of new values from server.
	/// </summary>
	public WWW results;
	/// <summary>
	/// Game identifier code.
	/// </summary>
	public string gameAbbrev = string.Empty;
	/// <summary>
	/// The developer account number.
	/// </summary>
	public string Account = string.Empty;
	
	// Startup checking
	void Start ()
	{
		// This needs a GameObject named "DB" carrying a DB component on itself or a child. Account
		// and gameAbbrev form the path, e.g. Account "12" with gameAbbrev "ab" gives
		// "12.php?ID=ab".
		db = GameObject.Find ("DB").GetComponentInChildren<DB> ();
		results = db.GET ("http://www.adconfig.example/getdata/"+Account+".php?ID="+gameAbbrev);
	}
}
