using UnityEngine;

public class loadingscript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Invoke ("loadlevel", 2);
		
	}
	string leveltobeloaded;
	// Update is called once per frame
	void Update () {
		leveltobeloaded =PlayerPrefs.GetString("leveltoload");
	
		}
		
     
	
	/// <summary>
	/// Runs once, two seconds after Start, via the Invoke call.
	/// </summary>
	void loadlevel() 
	{
		// Read again here so the value current when the timer fires wins.
		leveltobeloaded = PlayerPrefs.GetString("leveltoload");
		
		Application.LoadLevel(leveltobeloaded);
	}
		
	
		
}
