namespace CardPlay.DemoPack.Games.FortyThievesVariants {
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Presentation;

    [DefaultDeckSpecification(Kind = DeckKind.FortyThieves)]
    [GameClassification(Genre.Solitaire, Skill.PureLuck)]
    [GameDescription("Lucas")]
	public class Lucas : NumberTen {
		/// <summary>
		/// Lucas inherits the Number Ten pickup and flip rules but deals thirteen piles of three
		/// face-up cards.
		/// </summary>
		public Lucas() {
			MaximumDeals = 2;
            TotalTableaus = 13;
            TableauDealFormat = "3 up";
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
            // Foundations get cards during setup, so fewer cards are left for the tableaus and
            // stock.
            DealFoundationsInSetup = true;
		}
	}
}
