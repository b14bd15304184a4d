// Stand-in for the games-service plugin's client configuration and data-source choice.
namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }

	public struct PlayGamesClientConfiguration
	{
		public bool EnableSavedGames { get; private set; }

		public class Builder
		{
			bool cuvanje;

			public Builder EnableSavedGames()
			{
				cuvanje = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration { EnableSavedGames = cuvanje };
			}
		}
	}
}
