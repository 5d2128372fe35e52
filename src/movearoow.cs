using UnityEngine;

public class movearoow : MonoBehaviour {
	
	// Use this for initialization
	bool isup;
	void Start () {
	
		isup=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		Debug.Log(transform.position);
		// Moves 0.09 units along local z per frame, so speed depends on frame rate.
		if (isup == true)
		{
		
			transform.Translate (0,0,0.09f);
		}
		if (isup==false)
		{
		
			transform.Translate (0,0,-0.09f);

		}
		
	}
	/// <summary>
	/// Other tags leave the direction unchanged.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.tag == "down"){
			isup=false;
			}
		if (other.gameObject.tag=="up"){
			isup=true;
		}
	}

}
