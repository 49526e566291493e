using System;
using System.Linq;
using System.Text.RegularExpressions;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// Deals Repeat cards that the selector accepts to Target, once the dealer has reached Step.
    /// Its text form is "[count] up|down", "remaining up|down" or "face(suit rank) up|down".
    /// </summary>
    public class DealCardAction : IDealAction
    {
        /// <summary>A Repeat that deals until the deck is empty.</summary>
        public const int AllRemaining = int.MaxValue;

        private static readonly Regex FacePattern = new Regex(@"face\((?<face>[^)]*)\)", RegexOptions.IgnoreCase);

        public DealCardAction(string target, Predicate<CardFace> selector = null)
        {
            Target = target;
            Selector = selector ?? CardFaceSpecification.Any;
            Repeat = 1;
        }

        public string Target { get; set; }

        public uint Step { get; set; }

        public int Repeat { get; set; }

        public CardOrientation Orientation { get; set; }

        public Predicate<CardFace> Selector { get; set; }

        public static DealCardAction Parse(string instruction)
        {
            var action = new DealCardAction(null);
            var face = FacePattern.Match(instruction);
            if (face.Success)
            {
                var names = face.Groups["face"].Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var suits = Enum<Suit>.Values.Where(suit => names.Contains(suit.ToString(), StringComparer.OrdinalIgnoreCase)).ToList();
                var ranks = Enum<Rank>.Values.Where(rank => names.Contains(rank.ToString(), StringComparer.OrdinalIgnoreCase)).ToList();
                action.Selector = card => (suits.Count == 0 || suits.Contains(card.Suit)) && (ranks.Count == 0 || ranks.Contains(card.Rank));
                instruction = instruction.Remove(face.Index, face.Length);
            }

            foreach (var word in instruction.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int count;
                if (int.TryParse(word, out count))
                    action.Repeat = count;
                else if (word == DealExpression.Remaining)
                    action.Repeat = AllRemaining;
                else if (word == DealExpression.Up)
                    action.Orientation = CardOrientation.FaceUp;
                else if (word == DealExpression.Down)
                    action.Orientation = CardOrientation.FaceDown;
            }

            return action;
        }

        /// <summary>
        /// Returns false while the dealer is still before Step; true once the cards are dealt. The
        /// deal stops early when the deck runs out, so a script may ask for more than is left.
        /// </summary>
        public bool Execute(IDealContext context)
        {
            if (context.Step < Step)
                return false;

            for (var n = 0; n < Repeat && !context.IsDeckEmpty; ++n)
                context.DealCard(Selector, Orientation, Target);

            return true;
        }
    }
}
