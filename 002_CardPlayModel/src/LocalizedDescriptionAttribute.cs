using System;
using System.ComponentModel;
using System.Reflection;

namespace CardPlay.Model
{
    /// <summary>
    /// A description read from the static string property, named by the key, of a resource class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key)
            : base(key)
        {
        }

        public Type NameResourceType { get; set; }

        public override string Description
        {
            get
            {
                var property = NameResourceType.GetProperty(DescriptionValue, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                return (string)property.GetValue(null, null);
            }
        }
    }
}
