/*
 * The search protocol can be None, Ascii or Modbus. GetDisplayDescription resolves each Display
 * description through the matching Resources property.
 */
using Belsator.Enums.Properties;
using System.ComponentModel.DataAnnotations;

namespace Belsator.Enums
{
    public enum AutoSearchType
    {
        [Display(Description = "None", ResourceType = typeof(Resources))]
        None,
        [Display(Description = "Ascii", ResourceType = typeof(Resources))]
        Ascii,
        [Display(Description = "Modbus", ResourceType = typeof(Resources))]
        Modbus
    }
}
