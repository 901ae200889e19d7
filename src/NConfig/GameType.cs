namespace NConfig
{
	/// <summary>
	/// The match modes of the matching screen (UIMatching), in the order of its c1 pages.
	/// </summary>
	public enum GameType
	{
		Single,
		Double,
		Multi,
	}
}
