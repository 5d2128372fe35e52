using UnityEngine;
using UnityEngine.UI;
public class timeleft : MonoBehaviour
{
    public static bool islevelfailed;
    public Text timerLabel;
    public GameObject levelfailedtext;
    public float time;
    public static GameObject nextbtn;
    private int minutes;
    private int seconds;
    private int secondsleft;

    // Use this for initialization
    void Start()
    {
        // The static flag outlives scene loads, so each load clears it.
        islevelfailed = false;
    }
	
    // Update is called once per frame
    void Update()
    {
        if (!islevelfailed)
        {
            time -= Time.deltaTime;
            // These use last frame's secondsleft, so the label trails by one frame.
            minutes = secondsleft / 60;
            seconds = secondsleft % 60;
        }
        if (secondsleft >= 0 && !islevelfailed)
        {
            secondsleft = (int) time;
            timerLabel.text = string.Format("{0:0}:{1:00}", minutes, seconds);
        }

        // The cast truncates toward zero, so -0.5 gives 0 and failure waits until time reaches -1.
        if (secondsleft < 0 && !islevelfailed)
        {
            islevelfailed = true;
            levelfailedtext.SetActive(true);
            AudioListener.pause = true;
            Time.timeScale = 0;
        }
    }
}
