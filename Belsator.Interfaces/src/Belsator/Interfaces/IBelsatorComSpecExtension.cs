/*
 * Reads and writes the debug flags that start and report a spectrum measurement.
 */
using Belsator.Enums;
using System.Collections;

namespace Belsator.Interfaces
{
    public interface IBelsatorComSpecExtension
    {
        RspState GetDebugFlag(out BitArray value);
        RspState SetDebugFlag(BitArray value);
    }
}
