using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using System.ComponentModel.Composition;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{    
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
