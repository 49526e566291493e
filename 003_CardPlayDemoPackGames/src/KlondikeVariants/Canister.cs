/*
 * Klondike variant with eight alternating-colour tableaus, a centred foundation row and no
 * additional piles. All cards are dealt face up: seven each to tableaus 3 to 6 and six to the
 * others.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.KlondikeVariants
    {
    /// <summary>A game similar to Klondike, but with 8 tableaus and extra cards in 4 of them at the start.</summary>
    [Game("7bb68b03-b4fc-4b5f-ac0d-1387096a26ea", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Canister : Klondike
        {
        public Canister()
            {
            this.NamesOfAdditionalPiles.Clear();
            this.TotalTableaus = 8;
            this.TableauBuildSequence = CardFaceSequence.AlternatingColorAdjacentRank;
            this.FoundationRowAlignment = HorizontalAlignment.Center;
            }

        protected override void PrepareDealScript (DealScript script)
            {
            // Tableaus are numbered from 1. For i = 3, 4, 5 and 6 the test i > 2 && i < 7 gives 7
            // cards, so the deal totals 4 × 7 + 4 × 6 = 52.
            for (int i = 1; i <= this.TotalTableaus; ++i)
                {
                int nCards = i > 2 && i < 7 ? 7 : 6;
                script.Deal (string.Format ("{0} up", nCards)).To (string.Format ("tableau.{0}", i));
                }
            }
        }
    }
