using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// Move a subpile from one card pile to another card pile.
    /// </summary>
    public class GatherPileAction : GameAction
    {
        /// <summary>
        /// The number of cards moved by the last execute. Reverse takes back exactly this many.
        /// </summary>
        private int _totalMoved;

        /// <summary>
        /// Initializes a new instance of the <see cref="GatherPileAction" /> class.
        /// </summary>
        /// <param name="cardGame">The owning <see cref="CardGame" />.</param>
        /// <param name="from">The Path is to the <see cref="CardPile" /> to gather cards from; the Index is the card from which to start gathering.</param>
        /// <param name="to">The Path is to the <see cref="CardPile" /> to gather cards to; the Index is where to insert the gathered cards.</param>
        /// <pre><c>cardGame</c> is not <see langword="null" />.</pre>
        /// <pre><c>from</c> refers to a location that currently holds a <see cref="CardPile" />.</pre>
        /// <pre><c>to</c> refers to a location that currently holds a <see cref="CardPile" />.</pre>
        public GatherPileAction(CardGame cardGame, PartLocation from, PartLocation to)
            : base(cardGame, from)
        {
            TargetLocation = to;
        }

        public PartLocation TargetLocation
        {
            get;
            private set;
        }

        /// <summary>
        /// Verifies that the game is in progress; then moves subpile from one card pile to another, reversing the order of the piles moved.
        /// </summary>
        protected override void OnExecute()
        {
            CardPile sourcePile = CardGame.PileAt(Location);
            CardPile targetPile = CardGame.PileAt(TargetLocation);

            // Takes the cards from Location.Index to the end. Example: a source of A,B,C,D with
            // Index 1 yields D,C,B after Invert.
            CardPile moveMe = sourcePile.SubPile(Location.Index, sourcePile.Count);
            moveMe.Invert();
            _totalMoved = moveMe.Count;
            // The cards are inserted into the target before the source loses them. An Index equal
            // to the source count moves nothing.
            targetPile.InsertCards(TargetLocation.Index, moveMe);
            sourcePile.RemoveCards(Location.Index, moveMe.Count);
        }

        /// <summary>
        /// Verifies the game is not in progress; then undoes the gather piles operation, reversing the order of the gathered piles.
        /// </summary>
        protected override void OnReverse()
        {
            CardPile sourcePile = CardGame.PileAt(TargetLocation);
            CardPile targetPile = CardGame.PileAt(Location);

            // Takes the same count from the insertion point and inverts it again, restoring the
            // original order before the cards go back.
            CardPile takeItBack = sourcePile.SubPile(TargetLocation.Index, TargetLocation.Index + _totalMoved);
            takeItBack.Invert();
            targetPile.InsertCards(Location.Index, takeItBack);
            sourcePile.RemoveCards(TargetLocation.Index, takeItBack.Count);
        }
    }
}
