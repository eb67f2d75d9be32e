/*
 * Plays AudioName every second without end and, once StartTimer is set, counts 60 seconds down on
 * the attached UI Text after a fixed "04:" prefix.
 */
using System.Collections;
[System.Serializable]
public class BombCounter : UnityEngine.MonoBehaviour
{
    int Sec;
    public bool once;
    float endTime;
    string TimeShow;
    public bool StartTimer;
    public string AudioName;

    public BombCounter()
    {
        once = true;
    }
    public IEnumerator Start()
    {
        do
        {
            AudioController.Play(AudioName, 1, 0, 0);
            yield return new UnityEngine.WaitForSeconds(1);
        }
        while (true);
    }
    public void Update()
    {
        if (StartTimer == true)
        {
            if (once == true)
            {
                endTime = UnityEngine.Time.time + 60;
                once = false;
            }
            // If the timer starts at Time.time 10, endTime is 70; at 25.4 the cast truncates 44.6
            // to 44, shown as 04:44, and after 70 the count clamps to 04:00.
            var secondsLeft = (int) (endTime - UnityEngine.Time.time);
            if (secondsLeft < 0)
            {
                secondsLeft = 0;
            }
            TimeShow = secondsLeft.ToString("00");
            ((UnityEngine.UI.Text) GetComponent(typeof(UnityEngine.UI.Text))).text = "04:" + TimeShow;
        }
    }
    public virtual void Main()
    {
    }
}
