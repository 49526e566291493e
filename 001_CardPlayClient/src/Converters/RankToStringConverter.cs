/*
 * Turns a card rank into a short display label for data binding. Ace and any rank above Ten show
 * the first letter of the enum name, other ranks show their numeric value, and converting back is
 * refused.
 */
namespace CardPlay.Client.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CardPlay.Model.CardModel;

    public class RankToStringConverter : IValueConverter
    {
        public Object Convert(Object      value,
                              Type        targetType,
                              Object      parameter,
                              CultureInfo culture)
        {
            // Anything that is not a Rank, including null, falls through to an empty label.
            var rank = value as Rank?;
            if (rank == null)
                return string.Empty;

            // Rank.Ace becomes "A" from the enum name, and a rank whose integer value is 7 becomes
            // "7" in invariant-culture digits.
            return rank == Rank.Ace || rank > Rank.Ten
                     ? rank.ToString().Substring(0, 1)
                     : ((int) rank).ToString(CultureInfo.InvariantCulture);
        }

        public Object       ConvertBack(Object      value,
                                        Type        targetType,
                                        Object      parameter,
                                        CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
