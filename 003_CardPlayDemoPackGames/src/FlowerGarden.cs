/*
 * Sets up a patience game with four foundations built from Ace, six tableaus and one reserve, laid
 * out as a column of foundation row, reserve row and tableau row. The deal puts 16 face-up cards
 * in the reserve and six face-up cards on each tableau, 52 in all. Any face-up reserve card may be
 * picked up, not only the top one, while a tableau gives up only its face-up top card. Tableaus
 * build down in rank regardless of suit.
 */
namespace CardPlay.DemoPack.Games
{
    using Model.CardModel;
    using Model.GameModel;
    using Model.GameModel.Actions;
    using Model.GameModel.Presentation;
    using Model.Layout;

    [Game("c9d3684a-4ee3-46c4-ae08-3b74d873ad9d", FlowerGarden.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.Within5To10Minutes)]
    public class FlowerGarden : StandardCardGame
    {
        public const string FamilyName = "Flower Garden";

        public FlowerGarden()
        {
            NamesOfAdditionalPiles.Add("reserve");
            TotalFoundations = 4;
            TotalTableaus = 6;
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var stockRow = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            stockRow.HorizontalContentAlignment = HorizontalAlignment.Center;
            var reserveRow = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            reserveRow.HorizontalContentAlignment = HorizontalAlignment.Center;
            // StackLeftToRight with FitWidth spreads the whole reserve across the width of the row
            // instead of piling it.
            reserveRow.Add(presentation.CreatePileVisual("reserve", new VisualTraits
                                                                    {
                                                                        Arrangement = CardArrangement.StackLeftToRight,
                                                                        ContentFit = ContentFit.FitWidth
                                                                    }));

            var tableauRow = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            // The foundation piles go into the row held by stockRow, so the top row shows
            // foundations.
            presentation.AddFoundationPiles(this, stockRow, Rank.Ace);
            presentation.AddTableauPiles(this, tableauRow);

            var theEntireDisplay = presentation.CreateColumnLayout(VerticalAlignment.Stretch);
            theEntireDisplay.HorizontalContentAlignment = HorizontalAlignment.Center;
            theEntireDisplay.Add(stockRow);
            theEntireDisplay.Add(reserveRow);
            theEntireDisplay.Add(tableauRow);
            return theEntireDisplay;
        }

        public override RemovePileAction CreatePickupActionAt(PartLocation location)
        {
            // A non-empty reserve location gets its own pickup with a count argument of 1; every
            // other location, and an empty reserve spot, falls through to the base behaviour.
            if (location.Matches("reserve") && CardAt(location) != null)
                return new RemovePileAction(this, location, 1);
            return base.CreatePickupActionAt(location);
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.Deal("16 up").To("reserve");
            script.DealToEach(NamesOfTableaus, "6 up");
        }

        protected override void OverridePlayingRules(PlayingRules playingRules)
        {
            // Since every reserve card is dealt face up, this rule lets any card in the reserve
            // spread be picked up, not just the last one.
            playingRules.At("reserve")
                .Permit<RemovePileAction>()
                .When(action => action.IsActingOnFaceUpCard());
        }

        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // Only the face-up top card may leave a tableau, so tableau cards move one at a time.
            return action.IsActingOnFaceUpTopCard();
        }
    }
}
