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
        Timed,

        // The same modes under the names of the settings forms and the protocol classes
        [Display(Description = "None", ResourceType = typeof(Resources))] Off = None,
        [Display(Description = "None", ResourceType = typeof(Resources))] NoLogging = None,
        [Display(Description = "Continious", ResourceType = typeof(Resources))] Bootup = Continious,
        [Display(Description = "Continious", ResourceType = typeof(Resources))] StoreNext = Continious,
        [Display(Description = "Timed", ResourceType = typeof(Resources))] Timer = Timed,
        [Display(Description = "Timed", ResourceType = typeof(Resources))] Interval = Timed,
        [Display(Description = "Timed", ResourceType = typeof(Resources))] Tro2Timer = Timed,
        [Display(Description = "Timed", ResourceType = typeof(Resources))] DeviceLogCyclic = Timed,
    }
}
