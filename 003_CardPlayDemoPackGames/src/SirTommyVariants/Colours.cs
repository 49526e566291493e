/*
 * Changes Lady Betty's rules so each foundation is started by a set rank and a colour pattern,
 * then built up in same-colour ascending rank. An empty tableau takes cards only from the stock,
 * and a non-empty tableau takes a card from any source other than a tableau, with no rank test.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SirTommyVariants
{
    [Game("40d77238-41cb-48c4-b722-4e6a6c326921", SirTommy.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class Colours : LadyBetty
    {
        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            if (action.TargetPile.IsEmpty)
            {
                var ordinal = action.Location.GetOrdinal();
                CardFace face = action.PileBeingMoved.BottomCard.Face;
                var partner = this.NonEmptyPilesNamed("foundation.*").FirstOrDefault();
                // An empty foundation takes only a card whose numeric rank is one more than that
                // foundation's ordinal.
                if ((int)face.Rank == 1 + ordinal)
                {
                    // Compared with the first non-empty foundation, an odd sum of the two ordinals
                    // needs different colours and an even sum the same colour; e.g. ordinals 1 and
                    // 2 sum to 3, so the colours must differ.
                    if (partner != null)
                        if ((ordinal + partner.GetOrdinal()) % 2 != 0)
                            return SuitSequence.DifferentColor(face.Suit, partner.BottomCard.Suit);
                        else
                            return SuitSequence.SameColor(face.Suit, partner.BottomCard.Suit);
                    return true;
                }
                return false;
            }
            return action.IsBuildingFoundation(CardFaceSequence.SameColorAscendingRank);
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            return action.SourcePile.Location.Matches("stock");
        }

        protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        {
            return !action.SourcePile.Location.Matches("tableau.*");
        }
    }
}
