using UnityEngine;

public class BlinkLights : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Lighteffect ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Lighteffect(){

		light.enabled = false;
		// Invoke finds methods by name; renaming either method breaks the blinking.
		Invoke ("LightOn", 0.5f);

	}

	void LightOn(){

		light.enabled = true;
		Invoke ("Lighteffect", 0.5f);
	
	}
}
