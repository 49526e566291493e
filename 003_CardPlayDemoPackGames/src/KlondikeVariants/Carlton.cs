/*
 * An Agnes Sorel variant for two decks with eight foundations and eight tableaus built down in
 * alternating colours. It is dealt as a staircase, and cards of the foundation base rank cannot
 * start an empty tableau.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    [Game("d573ac0b-301f-4f32-b882-0f316010a199", Klondike.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Carlton : AgnesSorel
    {
        public Carlton()
        {
            TotalDecks = 2;
            TotalFoundations = 8;
            TotalTableaus = 8;
            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            // Tableau n gets n face-up cards, so eight tableaus take 1 + 2 + … + 8 = 36 cards
            // before the rest go face down to the stock.
            for (var counter = 1; counter <= TotalTableaus; counter++)
            {
                script.Deal(counter + " up").To("tableau." + counter);
            }

            script.DealRemainingFaceDownTo("stock");
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            return !(action.PileBeingMoved.BottomCard.Rank == FoundationBaseRank);
        }
    }
}
