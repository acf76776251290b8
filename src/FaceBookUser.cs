/// <summary>
/// Holds a Facebook user's id, display name and score; the two-argument constructor sets score 0.
/// </summary>
public class FaceBookUser
{
	public string id;
	public string userName;
	public int score;

	public FaceBookUser(string _id, string _userName) : this(_id, _userName, 0)
	{
	}

	public FaceBookUser(string _id, string _userName, int _score)
	{
		id = _id;
		userName = _userName;
		score = _score;
	}
}
