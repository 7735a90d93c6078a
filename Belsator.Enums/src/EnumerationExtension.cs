/*
 * Reads readable texts from attributes on enum members. Each method returns "unknown" when the
 * value is null, names no member, or has no matching attribute, so callers always get a non-null
 * string.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace Belsator.Enums
{
    public static class EnumerationExtension
    {
        private const string UnknownDescription = "unknown";
        public static string Description(this Enum value)
        {
            if (value == null)
            {
                return UnknownDescription;
            }

            // ToString gives the member name. An undefined value, or a flag combination with no
            // named member, finds no field: (ReadType)0x0C becomes "Edge, SignalStrength" and so
            // returns "unknown".
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field == null)
            {
                return UnknownDescription;
            }

            DescriptionAttribute customAttribute = field.GetCustomAttribute<DescriptionAttribute>();
            if (customAttribute == null)
            {
                return UnknownDescription;
            }

            return customAttribute.Description;
        }

        public static string GetDisplayDescription(this Enum value)
        {
            if (value == null)
            {
                return UnknownDescription;
            }

            // GetMember returns an empty array for a name that is not a member, so FirstOrDefault
            // yields null in the same cases where GetField fails above.
            MemberInfo memberInfo = value.GetType().GetMember(value.ToString()).FirstOrDefault();
            if (memberInfo == null)
            {
                return UnknownDescription;
            }

            DisplayAttribute displayAttribute = memberInfo.GetCustomAttribute<DisplayAttribute>();
            if (displayAttribute == null)
            {
                return UnknownDescription;
            }

            // When ResourceType is set, GetDescription treats Description as the name of a
            // resource and returns the matching Resources property, so the text follows
            // Resources.Culture.
            string description = displayAttribute.GetDescription();
            return string.IsNullOrEmpty(description) ? UnknownDescription : description;
        }
    }
}
