/*
 * Reads an enum value's Description attribute, falling back to its name, and lists every value of
 * an enum type paired with that text.
 */
namespace Utility.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public static class ToDescription
    {
        public static string GetEnumDescription(this Enum value)
        {
            // Finds the field by the value's name. A combined flags value or an undefined number
            // has no such field, so fi is null and the next line throws.
            var fi = value.GetType().GetField(value.ToString());

            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;

            return value.ToString();
        }

        public static List<KeyValuePair<object, string>> GetEnumList<T>()
        {
            // T must be an enum type, or Enum.GetValues throws ArgumentException.
            var values = Enum.GetValues(typeof(T)).Cast<Enum>().Select(x => new KeyValuePair<object, string>(x, GetEnumDescription(x)));
            return values.ToList();
        }
    }
}
