using UnityEngine;

public class feedback : MonoBehaviour {

		// Use this for initialization
		void Start () {
			
		}
			
			// Update is called once per frame
			void Update () {
			
		}

	/// <summary>
	/// Unity calls this on click only if this object has a collider.
	/// </summary>
	public void OnMouseDown(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
	}
}
