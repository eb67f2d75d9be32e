/*
 * Sets Time.timeScale to ScaleTime, 1 unless changed, when the component starts and each time it
 * is enabled.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour
{
    public float ScaleTime;

    public TimeScale()
    {
        ScaleTime = 1f;
    }

    public virtual void Start()
    {
        Time.timeScale = ScaleTime;
    }

    public virtual void OnEnable()
    {
        Time.timeScale = ScaleTime;
    }

    
}
