/// <summary>
/// Kinds of civilian; Scenes builds one civilian of each kind per level.
/// </summary>
public enum RoumerType
{
	Idle,
	Walker,
	Hostage,
	Runner,
	Alert_police
}
