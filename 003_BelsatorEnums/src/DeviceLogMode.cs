/*
 * Device logging modes. GetDisplayDescription looks up the None, Continious or Timed resource
 * string named in each Display attribute.
 */
using Belsator.Enums.Properties;
using System.ComponentModel.DataAnnotations;

namespace Belsator.Enums
{
    public enum DeviceLogMode
    {
        [Display(Description = "None", ResourceType = typeof(Resources))]
        None,
        [Display(Description = "Continious", ResourceType = typeof(Resources))]
        Continious,
        [Display(Description = "Timed", ResourceType = typeof(Resources))]
        Timed
    }
}
