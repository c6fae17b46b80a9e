/// <summary>
/// Three states: Run, Happy, Death; Run is zero, the default.
/// </summary>
public enum AntAnimState
{
	Run,
	Happy,
	Death
}
