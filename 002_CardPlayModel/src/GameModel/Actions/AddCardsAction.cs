using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    //
    // Summary:
    //     Represents an action that adds a card or a stack of cards to a pile
    public class AddCardsAction : PileAction
    {
        //
        // Constructors:
        //     Initializes a new instance of the AddCardsAction class.
        //
        // Parameters:
        //   cardGame:
        //     The game in which the action will occur.
        //
        //   location:
        //     The location in which the action will occur.
        //
        //   card:
        //     The card to be added.
        public AddCardsAction(CardGame cardGame, PartLocation location, Card card)
            : base(cardGame, location)
        {
            // The single card is wrapped in a new pile so execution and reversal can treat both
            // constructors alike by count.
            PileBeingAdded = new CardPile();
            PileBeingAdded.AddCardToTop(card);
        }
        //
        // Summary:
        //     Initializes a new instance of the AddCardsAction class.
        //
        // Parameters:
        //   cardGame:
        //     The game in which the action will occur.
        //
        //   location:
        //     The location in which the action will occur.
        //
        //   cards:
        //     The pile of cards to add.
        public AddCardsAction(CardGame cardGame, PartLocation location, CardPile cards)
            : base(cardGame, location)
        {
            // The given pile is kept as is, not copied, so changing it before reversal changes how
            // many cards are removed.
            PileBeingAdded = cards;
        }

        //
        // Summary:
        //     Gets the stack of cards being added.
        public CardPile PileBeingAdded { get; private set; }

        //
        // Summary:
        //     When overridden in a derived class, enables execution of the action when
        //     the action is invoked.
        protected override void OnExecute()
        {
            // The added cards become the top of the pile, which is what reversal relies on.
            SourcePile.AddCardsToTop(PileBeingAdded);
        }
        //
        // Summary:
        //     When overridden in a derived class, enables reversal of the action when the
        //     action is invoked.
        protected override void OnReverse()
        {
            // Removes from the top exactly as many cards as were added; with 10 cards after adding
            // 3, removal starts at index 7 and takes 3. This holds only if nothing was added above
            // them since execution.
            SourcePile.RemoveCards(SourcePile.Count - PileBeingAdded.Count, PileBeingAdded.Count);
        }
    }
}
