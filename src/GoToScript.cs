/// <summary>
/// Serializable enums for drawing layers and a three-step vertical position.
/// </summary>
[System.Serializable]
public enum Layers
{
	GetIt, Default, Background, Middle, ForGround
}

[System.Serializable]
public enum Pos
{
	Up, Middle, Down
}
