/*
 * Update reads the PlayerPrefs key "playerinrange" every frame and, for values 1 to 5, points the
 * shared thief, animator, FollowTarget and blood fields at the matching player slot and blood
 * object. OnAttack hides this object's Image and Button, shoots the selected thief and stops its
 * FollowTarget. After 0.7 seconds theifdead plays the death animation. Once count reaches
 * noofplayers, the attacking dog replaces the normal one, and 4 seconds later the level-complete
 * GUI appears while time and audio stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class attacktheif : MonoBehaviour {

	public GameObject dogNormal;
	public GameObject dogAttack;
	public GameObject theif;

	FollowTarget ft;
	Animator theifanim;
	Animator playeranim;
	public GameObject player;
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;
	public GameObject player5;

	public GameObject blood;
	public AudioClip gunshoot;
	public AudioClip dogbark;
	public GameObject levelcompleteGUI;
	public int noofplayers;
	public GameObject blood1,blood2,blood3,blood4,blood5;
	int count;
		// Use this for initialization
		void Start () {
			
		}
			// Update is called once per frame
			void Update () {
			// Any value outside 1 to 5 keeps the previous selection; because this runs every
			// frame, theifdead acts on whatever is selected when its delayed call arrives.
			int a=PlayerPrefs.GetInt ("playerinrange");
			if (a == 1) {
				theif = player1;
				theifanim = theif.GetComponent<Animator> ();
				playeranim = player.GetComponent<Animator> ();
				ft = theif.GetComponent<FollowTarget> ();
				blood = blood1;
			}
			if (a == 2) {
				theif = player2;
				theifanim = theif.GetComponent<Animator> ();
				playeranim = player.GetComponent<Animator> ();
				ft = theif.GetComponent<FollowTarget> ();
				blood = blood2;
			}
			if (a == 3) {
				theif = player3;
				theifanim = theif.GetComponent<Animator> ();
				playeranim = player.GetComponent<Animator> ();
				ft = theif.GetComponent<FollowTarget> ();
				blood = blood3;
			}
			if (a == 4) {
				theif = player4;
				theifanim = theif.GetComponent<Animator> ();
				playeranim = player.GetComponent<Animator> ();
				ft = theif.GetComponent<FollowTarget> ();
				blood = blood4;
				
			}
			if (a == 5) {
				theif = player5;
				theifanim = theif.GetComponent<Animator> ();
				playeranim = player.GetComponent<Animator> ();
				ft = theif.GetComponent<FollowTarget> ();
				blood = blood5;
				
			}
		}


	
	/// <summary>
	/// Needs Update to have seen a value from 1 to 5 first, or the cached references are null. Each
	/// call on a thief not yet shot counts one downed thief.
	/// </summary>
	public void OnAttack(){
		// OnAttack disables ft below, so a disabled FollowTarget marks a thief already shot and
		// keeps a second press from counting again.
		if (!ft.enabled) {
			return;
		}
		count++;
		GetComponent<Image>().enabled=false;
		GetComponent<Button>().enabled=false;
		theif.transform.GetChild (0).gameObject.SetActive (false);
		player.GetComponent<AudioSource>().PlayOneShot (gunshoot);
		playeranim.SetBool ("isshoot", true);
		ft.enabled = false;
		blood.SetActive (true);
		Invoke ("theifdead", 0.7f);

	}

	void theifdead(){
		player.GetComponent<AudioSource>().PlayOneShot (gunshoot);
		blood.SetActive (false);
		dogAttack.GetComponent<AudioSource>().PlayOneShot (dogbark);
		theifanim.SetBool ("isdeath", true);
		playeranim.SetBool ("isshoot", false);
		// With noofplayers 3, the third downed thief makes count 3 and starts the ending.
		if (count >= noofplayers) {
			dogNormal.SetActive (false);
			dogAttack.SetActive (true);
			Invoke ("showcompleteGUI", 4f);
		}
	}

	void showcompleteGUI(){
		levelcompleteGUI.SetActive (true);
		// Nothing here sets timeScale or the listener back.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

}
