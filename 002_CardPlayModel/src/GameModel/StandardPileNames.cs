/*
 * Builds pile names of the form "prefix.n" and reads the number back from a pile or location name.
 */
namespace CardPlay.Model.GameModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using CardModel;

    public static class StandardPileNames
    {
        public const string Stock = "stock";
        public const string Waste = "waste";
        public const string Reserve = "reserve";
        public const string Tableau = "tableau";
        public const string Foundation = "foundation";
        public const string PrefixForFoundation = Foundation + ".";
        public const string PrefixForReserve = Reserve + ".";
        public const string PrefixForTableau = Tableau + ".";

        public static IEnumerable<string> Foundations => PrefixedWith(PrefixForFoundation);

        public static IEnumerable<string> Tableaus => PrefixedWith(PrefixForTableau);

        public static IEnumerable<string> Reserves => PrefixedWith(PrefixForReserve);

        public static IEnumerable<string> PrefixedWith(string prefix)
        {
            // Produces 128 names numbered from 1, generated lazily, for example "tableau.1" up to
            // "tableau.128".
            return Enumerable.Range(1, 128).Select(n => prefix + n);
        }

        public static string RangePatternForFoundations(int start, int count)
        {
            return RangePatternFor(PrefixForFoundation, start, count);
        }

        public static string RangePatternFor(string prefix, int start, int count)
        {
            // For example, ("foundation.", 5, 4) gives "foundation.[5-8]", covering start to
            // start+count-1.
            return string.Format("{0}[{1}-{2}]", prefix, start, start + count - 1);
        }

        public static int GetOrdinal(this PartLocation location)
        {
            return GetSubscriptFrom(location.Path);
        }

        public static int GetOrdinal(this CardPile pile)
        {
            return GetSubscriptFrom(pile.Name);
        }

        private static int GetSubscriptFrom(string s)
        {
            // Parses the one or two digits after the first run of lowercase letters and a dot; for
            // example, "tableau.7" gives 7 and "foundation.12" gives 12. A name without that
            // pattern has no digits to parse, and int.Parse throws.
            return int.Parse(Regex.Match(s, @"[a-z]+\.(?<index>\d{1,2})").Groups["index"].Value);
        }
    }
}
