/*
 * Reads the friends' scores answer ({"data": [{"id", "name", "scores": {"data": [{"score"}]}}]}) and
 * gives a UserProperty per friend with a score, highest first, as the leaderboards rank by position.
 */
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class fbjson
{
	List<UserProperty> users = new List<UserProperty>();

	public fbjson(string text, Action onDone)
	{
		Dictionary<string, object> answer = (Dictionary<string, object>)Json.Deserialize(text);
		foreach (object row in (List<object>)answer["data"])
		{
			Dictionary<string, object> friend = (Dictionary<string, object>)row;
			if (!friend.ContainsKey("scores"))
				continue;
			List<object> scores = (List<object>)((Dictionary<string, object>)friend["scores"])["data"];
			UserProperty user = new UserProperty();
			user.userid = (string)friend["id"];
			user.name = (string)friend["name"];
			user.score = Convert.ToInt32(((Dictionary<string, object>)scores[0])["score"]);
			users.Add(user);
		}
		onDone();
	}

	public List<UserProperty> getUserPropertyListById(string appId)
	{
		List<UserProperty> ranked = new List<UserProperty>(users);
		ranked.Sort((a, b) => b.score.CompareTo(a.score));
		return ranked;
	}
}
