using UnityEngine;

public class dogdetect : MonoBehaviour {

	public GameObject theif;

	Animator theifAnim;
	Animator dogAnim;
		// Use this for initialization
		void Start () {
			theifAnim = theif.GetComponent<Animator>();
			dogAnim = GetComponent<Animator>();
		}
			
			// Update is called once per frame
			void Update () {
			
		}

	/// <summary>
	/// Reaching the thief plays the eating animation and stops following, so the dog stays put.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "theifmain") {
			dogAnim.SetBool ("iseat", true);
			GetComponent<FollowTarget> ().enabled = false;
		}
	}
}
