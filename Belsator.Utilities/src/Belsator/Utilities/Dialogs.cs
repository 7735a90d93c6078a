/*
 * Thin subclasses of DialogValueResult that pass a DialogResult and a value straight to the base
 * constructor, fixing the value type to a generic T, an ILogConfig or an IRelayLogic.
 */
using Belsator.Interfaces;
using System.Windows.Forms;


namespace Belsator.Utilities
{
    public class DialogEnumResult<T> : DialogValueResult<T>
    {
        public DialogEnumResult(DialogResult dr, T value) : base(dr, value)
        { }
    }

    public class DialogLogConfigResult : DialogValueResult<ILogConfig>
    {
        public DialogLogConfigResult(DialogResult dr, ILogConfig value) : base(dr, value)
        { }
    }

    public class DialogRelayLogicResult : DialogValueResult<IRelayLogic>
    {
        public DialogRelayLogicResult(DialogResult dr, IRelayLogic value) : base(dr, value)
        { }
    }

}
