/*
 * Shows and hides an attack button as this object's trigger enters, stays in or leaves colliders
 * tagged theifRange1 to theifRange5, and saves the entered range's number in PlayerPrefs under
 * "playerinrange". Start also restores time scale and audio and sets "firsttime" to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class thiefdetect : MonoBehaviour
{
    /// <summary>
    /// Needs both a Button and an Image component, since each trigger handler fetches and toggles
    /// both.
    /// </summary>
    public GameObject attackbtn;

    // Use this for initialization
    void Start()
    {
        // Undoes a frozen time scale or paused audio, so the scene runs normally when it starts.
        Time.timeScale = 1;
        AudioListener.pause = false;
        PlayerPrefs.SetInt("firsttime", 0);
    }
	
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Entering, say, theifRange3 shows the button and stores 3; tags must match exactly, so any
    /// other tag changes nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "theifRange1")
        {
            attackbtn.GetComponent<Button>().enabled = true;
            attackbtn.GetComponent<Image>().enabled = true;
            PlayerPrefs.SetInt("playerinrange", 1);
        }
        if (other.gameObject.tag == "theifRange2")
        {
            attackbtn.GetComponent<Image>().enabled = true;
            attackbtn.GetComponent<Button>().enabled = true;
            PlayerPrefs.SetInt("playerinrange", 2);
        }
        if (other.gameObject.tag == "theifRange3")
        {
            attackbtn.GetComponent<Image>().enabled = true;
            attackbtn.GetComponent<Button>().enabled = true;
            PlayerPrefs.SetInt("playerinrange", 3);
        }
        if (other.gameObject.tag == "theifRange4")
        {
            attackbtn.GetComponent<Image>().enabled = true;
            attackbtn.GetComponent<Button>().enabled = true;
            PlayerPrefs.SetInt("playerinrange", 4);
        }
        if (other.gameObject.tag == "theifRange5")
        {
            attackbtn.GetComponent<Image>().enabled = true;
            attackbtn.GetComponent<Button>().enabled = true;
            PlayerPrefs.SetInt("playerinrange", 5);
        }
    }

    /// <summary>
    /// Keeps the button on each physics step inside a range, so leaving one of two overlapping
    /// ranges doesn't leave it hidden.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "theifRange1" || other.gameObject.tag == "theifRange2" || other.gameObject.tag == "theifRange3" || other.gameObject.tag == "theifRange4" || other.gameObject.tag == "theifRange5")
        {
            attackbtn.GetComponent<Image>().enabled = true;
            attackbtn.GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Only hides the button; "playerinrange" keeps the last stored number.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "theifRange1" || other.gameObject.tag == "theifRange2" || other.gameObject.tag == "theifRange3" || other.gameObject.tag == "theifRange4" || other.gameObject.tag == "theifRange5")
        {
            attackbtn.GetComponent<Image>().enabled = false;
            attackbtn.GetComponent<Button>().enabled = false;
        }
    }
}
