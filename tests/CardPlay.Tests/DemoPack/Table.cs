using System;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.Tests.DemoPack
{
    /// <summary>Lays out cards for a rule test and plays moves the way the table does.</summary>
    public static class Table
    {
        public static T Dealt<T>(int seed = 1) where T : CardGame, new()
        {
            var game = new T();
            game.Deal(new SeededSequence(seed));
            return game;
        }

        /// <summary>A face-up card from a code such as "10H" or "KS"; a leading '-' makes it face down.</summary>
        public static Card Card(string code)
        {
            var faceDown = code.StartsWith("-");
            code = code.TrimStart('-');
            var rank = "A23456789TJQK".IndexOf(code.Replace("10", "T")[0]) + 1;
            var suit = Enum.GetValues(typeof(Suit)).Cast<Suit>().Single(s => s.ToString()[0] == code[code.Length - 1]);
            return new Card((Rank)rank, suit) { IsFaceUp = !faceDown };
        }

        /// <summary>Replaces the cards of the pile, bottom first.</summary>
        public static void Put(this CardGame game, string pile, params string[] cards)
        {
            game[pile].RemoveAll();
            game[pile].AddCardsToTop(cards.Select(Card));
        }

        public static void Clear(this CardGame game)
        {
            foreach (var pile in game.CardPiles)
                pile.RemoveAll();
        }

        /// <summary>
        /// Leaves a one-deck game one move from complete: hearts, clubs and diamonds built on the
        /// first three foundations, spades to the jack on the fourth, and the queen and king of
        /// spades, king at the bottom, on the first tableau.
        /// </summary>
        public static void PutAllButTwoOnFoundations(this CardGame game)
        {
            game.Clear();
            var ranks = new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
            foreach (var (pile, suit) in new[] { ("foundation.1", "H"), ("foundation.2", "C"), ("foundation.3", "D") })
                game.Put(pile, ranks.Select(rank => rank + suit).ToArray());
            game.Put("foundation.4", ranks.Take(11).Select(rank => rank + "S").ToArray());
            game.Put("tableau.1", "KS", "QS");
        }

        /// <summary>Drags the cards from the location up and drops them on the pile, if the rules permit both.</summary>
        public static bool Move(this CardGame game, PartLocation from, string to)
        {
            var pickup = game.CreatePickupActionAt(from);
            if (pickup == null || !game.Regulations.Permit(pickup))
                return false;
            var move = game.CreateMovePileAction(pickup, game[to].Top);
            if (!game.Regulations.Permit(move))
                return false;
            game.Execute(move);
            return true;
        }

        public static bool Move(this CardGame game, string from, string to)
        {
            return game.Move(game[from].Top, to);
        }

        public static bool Click(this CardGame game, PartLocation location)
        {
            return game.ExecuteCommandAt(location, false);
        }
    }
}
