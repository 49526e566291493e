/*
 * Puts a space before each uppercase letter that is not the first character, so "AdjacentRank"
 * becomes "Adjacent Rank".
 */
using System;
using System.Text;

namespace CardPlay.Model.Primitives
{
    public static class ExtensionsToString
    {
        public static string SplitIntoWords( this string s )
        {
            var builder = new StringBuilder();

            foreach ( var c in s )
            {
                // Testing the builder length keeps a leading capital from getting a space. Runs of
                // capitals are split one by one, so "ABC" becomes "A B C".
                if ( builder.Length > 0  &&  Char.IsUpper(c) ) builder.Append(' ');
                builder.Append(c);
            }

            return builder.ToString();
        }
    }
}
