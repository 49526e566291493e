using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	/// <summary>
	/// Same as NumberTen except for the tableau deal: three face-down cards, then one face-up.
	/// </summary>
	public class Emperor : NumberTen
	{
		public Emperor()
		{
			TableauDealFormat = "3 down;up";
		}
	}
}
