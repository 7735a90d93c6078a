/*
 * Reads display text from attributes on enum members by reflection.
 */
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System;


namespace Belsator.Enums
{
    public static class EnumerationExtension
    {
        /// <summary>
        /// Looks up the field named by the value's ToString, so the value must be a named member.
        /// It returns the first DescriptionAttribute's text, or "Description Not Found" when there
        /// is none.
        /// </summary>
        public static string Description(this Enum value)
        {
            object[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Any()) {
                return ((DescriptionAttribute)attributes.ElementAt(0)).Description;
            }
            return "Description Not Found";
        }
        /// <summary>
        /// Resolves DisplayAttribute.Description, through ResourceType when set; a missing member,
        /// attribute or description gives "unknown".
        /// </summary>
        public static string GetDisplayDescription(this Enum enumValue)
        {
            return enumValue.GetType()
                   .GetMember(enumValue.ToString())
                   .FirstOrDefault()?
                   .GetCustomAttribute<DisplayAttribute>()?
                   .GetDescription() ?? "unknown";
        }
    }
}
