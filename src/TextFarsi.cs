using UnityEngine;

/// <summary>
/// Holds a string for other scripts; it draws nothing itself.
/// </summary>
public class TextFarsi : MonoBehaviour
{
    public string Txt;

    // Use this for initialization
	public virtual void Start ()
	{
	}

    // Update is called once per frame
	public virtual void Update ()
	{
	}
}
