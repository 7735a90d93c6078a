/*
 * Chooses voltage or current output. Each member's Display description is resolved through the
 * Resources properties.
 */
using Belsator.Enums.Properties;
using System.ComponentModel.DataAnnotations;

namespace Belsator.Enums
{
    public enum AnalogOutputType
    {
        [Display(Description = "Voltage", ResourceType = typeof(Resources))]
        Voltage,
        [Display(Description = "Current", ResourceType = typeof(Resources))]
        Current
    }
}
