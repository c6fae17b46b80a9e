/// <summary>
/// Five states; None is zero, so an unset field reads None.
/// </summary>
public enum PlayerAnimState
{
	None,
	Run,
	Jump,
	Hit,
	Fall
}
