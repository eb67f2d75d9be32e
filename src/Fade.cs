/// <summary>
/// Serializable enum with two fade directions, in and out.
/// </summary>
[System.Serializable]
public enum Fade
{
	In, Out
}
