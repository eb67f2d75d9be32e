/// <summary>
/// One timed line: TextTime is matched against the half-second Timer of TextTypeAutoFade.
/// </summary>
[System.Serializable]
public class texttClass2
{
    public int TextTime;

    public string Text;
}
