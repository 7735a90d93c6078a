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
        Current,

        // The same output form under the names of the Modbus classes (V1 reads the coil as Temp/Edge)
        [Display(Description = "Voltage", ResourceType = typeof(Resources))] Voltage_0_10V = Voltage,
        [Display(Description = "Voltage", ResourceType = typeof(Resources))] Temp = Voltage,
        [Display(Description = "Current", ResourceType = typeof(Resources))] Current_0_20mA = Current,
        [Display(Description = "Current", ResourceType = typeof(Resources))] Edge = Current,
    }
}
