/*
 * Gives an enum value's display text: the Description attribute on the matching field if there is
 * one, and otherwise the value's name split into words.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace CardPlay.Model.Primitives
{
    public static class ExtensionsToEnum
    {
        public static string ToLocalizedString(this Enum @enum)
        {
            if (@enum == null)
                return null;

            var enumName = @enum.ToString();
            var fieldInfo = @enum.GetType().GetField(enumName);
            // Inherited attributes are not searched, and only the first Description found is used.
            var attribute = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
            return attribute == null ? ExtensionsToString.SplitIntoWords(enumName) : attribute.Description;
        }
    }
}
