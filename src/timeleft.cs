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
    private int time2;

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
            // These use last frame's time2, so the label trails by one frame.
            minutes = time2 / 60;
            seconds = time2 % 60;
        }
        if (time2 >= 0 && !islevelfailed)
        {
            time2 = (int) time;
            timerLabel.text = string.Format("{0:0}:{1:00}", minutes, seconds);
        }

        // The cast truncates toward zero, so -0.5 gives 0 and failure waits until time reaches -1.
        if (time2 < 0 && !islevelfailed)
        {
            islevelfailed = true;
            levelfailedtext.SetActive(true);
            AudioListener.pause = true;
            Time.timeScale = 0;
        }
    }
}
