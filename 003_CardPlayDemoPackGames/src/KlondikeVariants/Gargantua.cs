namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    public class Gargantua : Klondike
    {
        public Gargantua()
            : base()
        {
            // Two decks, eight foundations, nine tableaus and two passes through the stock.
            TotalDecks = 2;
            MaximumDeals = 2;
            TotalTableaus = 9;
            TotalFoundations = 8;
        }
    }
}
