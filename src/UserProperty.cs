/*
 * One friend on the leaderboards: name, user id and best score.
 */
public class UserProperty
{
	public string name;
	public string userid;
	public int score;
}
