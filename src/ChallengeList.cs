/// <summary>
/// The challenge levels, played in order; ChallengePassed counts how many are passed.
/// </summary>
[System.Serializable]
public class ChallengeList
{
	public Challenge[] levels;
}
