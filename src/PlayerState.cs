/// <summary>
/// Six states; Ordinary is zero, the default of an unset field.
/// </summary>
public enum PlayerState
{
	Ordinary,
	Magnet,
	Shield,
	Distance,
	Rocket,
	CoinDubler
}
