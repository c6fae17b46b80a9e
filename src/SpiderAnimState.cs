/// <summary>
/// Three states; the lowercase none is zero, the default when unset.
/// </summary>
public enum SpiderAnimState
{
	none,
	Idle,
	Death
}
