using System.Collections.Generic;
using System.Linq;

namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// Collects deal expressions by target pile, in the order given, and compiles them into one
    /// deal sequence. Steps run across all targets: every target's first step is dealt before any
    /// second step.
    /// </summary>
    public class DealScript
    {
        private readonly List<KeyValuePair<string, string>> _instructions = new List<KeyValuePair<string, string>>();

        /// <summary>The order in which suits are dealt to piles, one per pile.</summary>
        public static IEnumerable<Suit> SuitSequence
        {
            get { return CardFace.AllSuits; }
        }

        public Instruction Deal(string expression)
        {
            return new Instruction(this, expression);
        }

        public void DealToEach(IEnumerable<string> targets, string expression)
        {
            foreach (var target in targets)
                Deal(expression).To(target);
        }

        public void DealCardTo(string target)
        {
            Deal(DealExpression.Up).To(target);
        }

        public void DealCardToEach(IEnumerable<string> targets)
        {
            DealToEach(targets, DealExpression.Up);
        }

        public void DealAcesTo(IEnumerable<string> targets, CardOrientation orientation)
        {
            DealRankTo(targets, Rank.Ace, orientation);
        }

        /// <summary>Deals a card of the rank to each target, taking the suits in SuitSequence order.</summary>
        public void DealRankTo(IEnumerable<string> targets, Rank rank, CardOrientation orientation)
        {
            var suits = SuitSequence.ToList();
            var n = 0;
            foreach (var target in targets)
                Deal(DealExpression.ForCard(suits[n++ % suits.Count], rank, orientation)).To(target);
        }

        public void DealRemainingFaceDownTo(string target)
        {
            Deal(DealExpression.ForRemainingCards(CardOrientation.FaceDown)).To(target);
        }

        public void DealRemainingFaceUpTo(string target)
        {
            Deal(DealExpression.ForRemainingCards(CardOrientation.FaceUp)).To(target);
        }

        public IDealAction Compile()
        {
            return new DealSequence(_instructions.Select(instruction => new DealSequence(instruction.Key, instruction.Value)));
        }

        public class Instruction
        {
            private readonly DealScript _script;
            private readonly string _expression;

            internal Instruction(DealScript script, string expression)
            {
                _script = script;
                _expression = expression;
            }

            public void To(string target)
            {
                _script._instructions.Add(new KeyValuePair<string, string>(target, _expression));
            }
        }
    }
}
