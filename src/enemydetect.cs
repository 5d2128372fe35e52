/*
 * Plays the dog's attack and the opponent's death animations when an "Opponent"-tagged collider
 * enters this trigger.
 */
using UnityEngine;

public class enemydetect : MonoBehaviour {

	public GameObject dog;
	public GameObject opponent;

	Animator doganim;
	Animator oppanim;

	/// <summary>
	/// Set by OnTriggerStay and cleared on exit, so a further Opponent entering while one remains
	/// inside fires nothing.
	/// </summary>
	bool isenter;

		// Use this for initialization
		void Start () {
			isenter = false;
			doganim = dog.GetComponent<Animator>();
			oppanim = opponent.GetComponent<Animator> ();
		}
			
			// Update is called once per frame
			void Update () {
			
		}

	void OnTriggerEnter(Collider other){
		if ((other.gameObject.tag == "Opponent")&& (!isenter)) {
			doganim.SetBool("attack",true);
			oppanim.SetBool ("isdeath", true);
			Debug.Log ("Oppenent detect");
		}
	}

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "Opponent"){
			isenter = true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Opponent"){
			isenter = false;
		}
	}
}
