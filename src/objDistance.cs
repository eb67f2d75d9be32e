/// <summary>
/// Serializable enum with two distance values, near and far.
/// </summary>
[System.Serializable]
public enum objDistance
{
	Near, Far
}
