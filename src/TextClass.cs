/// <summary>
/// One text entry for TextStatic: its position, line length for Persian.Fix, and optional link.
/// </summary>
[System.Serializable]
public class TextClass
{
    public string Text;

    public int LineLength;

    public float xx;

    public float yy;

    public bool IsPersian = false;

    public bool IsLink = false;

    public string Link;
}
