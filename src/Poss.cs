/// <summary>
/// Serializable enum of three vertical positions: up, middle and down.
/// </summary>
[System.Serializable]
public enum Poss
{
	Up, Middle, Down
}
