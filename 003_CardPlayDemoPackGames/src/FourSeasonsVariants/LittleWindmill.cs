using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
	public class LittleWindmill : FourSeasons
	{
		protected override void PrepareDealScriptForFoundations(DealScript script)
		{
			// The first ace dealt goes face up to foundation.1.
			script.Deal("face(ace) up").To("foundation.1");
		}
	}
}
