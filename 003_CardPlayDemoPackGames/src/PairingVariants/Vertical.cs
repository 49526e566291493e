/*
 * A Nestor variant with seven tableaus and ten reserves in two rows. The reserves replace the
 * additional piles.
 */
using CardPlay.Model;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.PairingVariants
{
    [Game("a868d7d9-4355-4f9c-b516-d2de13ef2109", PairingStyleGame.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Vertical : Nestor
    {
        public Vertical()
        {
            TotalTableaus = 7;
            TotalReserves = 10;
            TotalReserveRows = 2;
            NamesOfAdditionalPiles.Clear();
            NamesOfAdditionalPiles.AddRange(NamesOfReserves);
        }

        protected override IDealAction CreateDealScript()
        {
            var script = new DealScript();
            // Each reserve gets one face-up card, then each tableau gets six: 10 + 7 × 6 = 52
            // cards.
            script.DealToEach(NamesOfReserves, "up");
            script.DealToEach(NamesOfTableaus, "6 up");
            return script.Compile();
        }
    }
}
