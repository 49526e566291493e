/*
 * Sets up a two-deck Canfield variant with eight foundations and six tableaus. Its deal puts one
 * card on the first foundation, then 39 face-down cards and 1 face-up card to the reserve, then
 * one card to each tableau, and the rest face down to the stock.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using System.ComponentModel.Composition;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{    
    [Game("b999607c-9b45-45e6-bc81-a637610c28de", Canfield.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
    public class DoubleCanfield : Canfield
    {
        public DoubleCanfield()
        {
            TotalDecks = 2;
            TotalFoundations = 8;
            TotalTableaus = 6;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.DealCardTo("foundation.1");
            script.Deal("39 down,1 up").To("reserve");
            script.DealCardToEach(NamesOfTableaus);
            script.DealRemainingFaceDownTo("stock");
        }
    }
}
