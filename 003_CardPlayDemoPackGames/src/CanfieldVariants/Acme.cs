using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
    /// <summary>
    /// Acme is somewhat similar to Canfield.
    /// </summary>
    /// <remarks>
    /// <para>Cards are built on top of four cards at start for foundation, but you can start more than one foundation
    /// if you have a matching card from the foundation in your hand. Also, you can place cards directly in the foundation.</para>
    /// </remarks>
    [Game("728a4796-284b-4691-b2e7-235a651c255e", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
    public class Acme : Canfield
    {
        public Acme()
            : base()
        {
            MaximumDeals = 2;
            CardsPerDeal = 1;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            // The four aces start the foundations face up before the reserve is dealt.
            script.DealAcesTo(NamesOfFoundations, CardOrientation.FaceUp);
            // The reserve gets 13 cards with only the top card face up.
            script.Deal("12 down,1 up").To("reserve");
            script.DealCardToEach(NamesOfTableaus);
            script.DealRemainingFaceDownTo("stock");
        }

        /// <summary>    
        /// Only tableau cards can be moved.
        /// </summary>
        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // Restricts pickup from the tableau to its face-up top card, so runs cannot be moved.
            return action.IsActingOnFaceUpTopCard();
        }

    }
}
