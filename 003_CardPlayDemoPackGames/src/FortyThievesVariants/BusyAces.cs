namespace CardPlay.DemoPack.Games.FortyThievesVariants
    {
    /// <summary>
    /// A game similar to Forty Thieves, but with 12 tableaus.
    /// </summary>
    public class BusyAces : FortyThieves
        {
        #region Building Blocks

        public BusyAces()
            {
            // Twelve tableaus of one card each instead of the base game's layout.
            this.TotalTableaus = 12;
            this.TableauDealFormat = "1 up";
            }
        #endregion
        }
    }
