/*
 * Sets up a Beleaguered Castle deal where aces go face up to the foundations first, then each
 * tableau gets six face-up cards. Any card that the foundation build rule accepts goes to that
 * foundation instead. The ace script is added to the sequence before the tableau actions, so every
 * foundation has a top card to test against.
 */
using System;
using System.Linq;
using CardPlay.Model;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.BeleaguredCastleVariants
{
    [Game("cba9387f-7c65-44a9-ae72-35dd7431ec5d", BeleagueredCastle.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Citadel : BeleagueredCastle
    {
        protected override IDealAction CreateDealScript()
        {
            var script = new DealScript();
            script.DealAcesTo(NamesOfFoundations, CardOrientation.FaceUp);
            var sequence = new DealSequence();
            sequence.Add(script.Compile());
            foreach (var target in PilesNamed(NamesOfTableaus))
            {
                // The selector returns the first foundation whose top card accepts the card. This
                // tableau's name is appended last as a fallback, so First always finds a value.
                sequence.Add(new DealTableauAction(card => PilesNamed(NamesOfFoundations).Where(foundation => FoundationBuildSequence.IsSatisfiedBy(foundation.TopCard, card)).Select(foundation => foundation.Name).Concat(new[]{target.Name}).First()));                
            }
            return sequence;
        }

        private class DealTableauAction : IDealAction
        {
            public DealTableauAction(Func<Card, string> targetSelector)
            {
                SelectTarget = targetSelector;
            }

            private Func<Card, string> SelectTarget { get; set; }

            public bool Execute(IDealContext context)
            {
                for (var counter = 0; counter < 6; counter++)
                {
                    context.DealCard(CardFaceSpecification.Any, CardOrientation.FaceUp, SelectTarget);
                }

                return true;
            }
        }
    }
}
