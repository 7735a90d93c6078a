/*
 * Holds the option, state and file-type enums used across the program. Members with a Description
 * attribute are read by Description(). Those with a Display attribute are read by
 * GetDisplayDescription(), whose Description is a key looked up in Resources. The task and work
 * states get their German status text from StateToString.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Belsator.Enums.Properties;

namespace Belsator.Enums
{
    /// <summary>
    /// Values are set explicitly and not in declaration order: Ascii is 0, Modbus 1, None 2 and
    /// DNP3 3, so a stored or cast number maps by these values.
    /// </summary>
    public enum ComType
    {
        None = 2,
        Ascii = 0,
        Modbus = 1,
        DNP3 = 3
    }

    /// <summary>
    /// The descriptions are German display labels; Static and Selectable take 1 and 2 after None.
    /// </summary>
    public enum AnalogType
    {
        [Description("None")]
        None = 0,
        [Description("Statisch")]
        Static,
        [Description("Wählbar")]
        Selectable 
    };

    /// <summary>
    /// Description here is a resource key, not the shown text: GetDisplayDescription looks up the
    /// Resources property of that name.
    /// </summary>
    public enum AnalogOutputType
    {
        [Display(Description = "Voltage", ResourceType = typeof(Resources))] 
        Voltage = 0,
        [Display(Description = "Current", ResourceType = typeof(Resources))] 
        Current
    }

    public enum DeviceLogMode
    {
        [Display(Description = "None", ResourceType = typeof(Resources))]
        None = 0,
        [Display(Description = "Continious", ResourceType = typeof(Resources))]
        Continious,
        [Display(Description = "Timed", ResourceType = typeof(Resources))]
        Timed
    }

    public enum AutoSearchType
    {
        [Display(Description = "None", ResourceType = typeof(Resources))] 
        None = 0,
        [Display(Description = "Ascii", ResourceType = typeof(Resources))] 
        Ascii,
        [Display(Description = "Modbus", ResourceType = typeof(Resources))]
        Modbus
    }

    /// <summary>
    /// Single bits that combine, e.g. DebugMode | DebugMeasureActiv is 5, and ToString of that
    /// value lists both names.
    /// </summary>
    [Flags]
    public enum DebugFlag
    {
        DebugMode = 0x1,
        DebugMeasureStart = 0x2,
        DebugMeasureActiv = 0x4
    }

    public enum DateUnit
    {
        Seconds = 0,
        Minutes,
        Hours,
        Days,
        Months,
        Years
    }

    /// <summary>
    /// Values 0x100, 0x200 and 0x400 are single bits, but the type has no Flags attribute; each
    /// Description repeats the member name.
    /// </summary>
    public enum CcdType
    {
        [Description("S8378")]
        S8378 = 0x100,
        [Description("S9227")]
        S9227 = 0x200,
        [Description("S9226")]
        S9226 = 0x400
    }

    public enum DeviceSourceType
    {
        None,
        Belsator,
        File
    }

    public enum CalibratorInitType
    {
        ATC_SP,
        RTC_SP,
        RTC_IP
    }

    public enum LogType
    {
        Info = 0,
        Debug,
        Warning,
        Error,
        AddIn
    }

    /// <summary>
    /// CalibTaskState, CertTaskState and ValidTaskState share the same six members and values;
    /// MalibTaskState has Wait where these have Paused.
    /// </summary>
    public enum CalibTaskState
    {
        Nothing = 0,
        Run,
        Paused,
        Canceled,
        Finished,
        Error
    }

    public enum CertTaskState
    {     
        Nothing = 0,
        Run,
        Paused,
        Canceled,
        Finished,
        Error
    }

    public enum ValidTaskState
    {
        Nothing = 0,
        Run,
        Paused,
        Canceled,
        Finished,
        Error
    }

    public enum MalibTaskState
    {
        Nothing = 0,
        Run,
        Wait,
        Canceled,
        Finished,
        Error
    }

    /// <summary>
    /// PreShutDown is the last value, 5, and has its own text in StateToString.
    /// </summary>
    public enum FinishTaskState
    {
        Nothing = 0,
        Run,
        Canceled,
        Finished,
        Error,
        PreShutDown
    }

    /// <summary>
    /// CalibWorkState and MalibWorkState end with Write; CertWorkState and ValidWorkState stop at
    /// SaveStep.
    /// </summary>
    public enum CalibWorkState
    {
        Idle = 0,
        Init,
        SetTemp,
        WaitTemp,
        WaitStab,
        WaitStabDelay,
        SaveStep,
        Write
    }

    public enum CertWorkState
    {
        Idle = 0,
        Init,
        SetTemp,
        WaitTemp,
        WaitStab,
        WaitStabDelay,
        SaveStep
    }

    public enum ValidWorkState
    {
        Idle = 0,
        Init,
        SetTemp,
        WaitTemp,
        WaitStab,
        WaitStabDelay,
        SaveStep
    }

    public enum MalibWorkState
    {
        Idle = 0,
        Init,
        SetTemp,
        WaitTemp,
        WaitStab,
        WaitStabDelay,
        SaveStep,
        Write
    }

    public enum FinishWorkState
    {
        Idle = 0,
        SetFinishTemp,
        WaitFinishTemp,
        CallPCShutdown,
        WaitPCShutdown
    }

    /// <summary>
    /// Only ATC and RTC carry a Description, so Description() on Omega gives "Description Not
    /// Found".
    /// </summary>
    public enum CalibType
    {
        [Description("ATC")] ATC = 0,
        [Description("RTC")] RTC = 1,
        Omega = 2,
        MAN = 3,
        None = 4
    }

    /// <summary>
    /// Description holds the file extension with its leading dot, e.g. CertFile gives ".cert".
    /// </summary>
    public enum CalibFileType
    {
        [Description(".cal")] CalFile = 0,
        [Description(".times")] TimesFile = 1,
        [Description(".cert")] CertFile = 2,
        [Description(".edg")] EdgeFile = 3,
        [Description(".spt")] SpecFile = 4,
        [Description(".temp")] TempFile = 5
    }
}
