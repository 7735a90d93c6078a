/*
 * Opens the numeric input dialog modally, with one method per result type, and returns the outcome
 * with the converted value. On OK the value comes from the dialog's matching getter. On any other
 * close the caller's starting value is returned, converted to the same type. Each form is read
 * before the using declaration disposes it.
 */
using Belsator.Utilities;
using System.Windows.Forms;

namespace Belsator.Views
{
    public static class InputDialog
    {
        public static DialogUshortResult ShowUshort(string title, string promptText, NumericOptions numOpt, decimal value)
        {
            using FormInputDialog fsd = new FormInputDialog(title, promptText, numOpt, value);
            // The fallback is the value as passed, not the value the dialog clamped into range:
            // with Max 10 and value 15, a cancel reports 15.
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogUshortResult(DialogResult.OK, fsd.GetUshort())
                : new DialogUshortResult(fsd.DialogResult, (ushort)value);
        }

        public static DialogShortResult ShowShort(string title, string promptText, NumericOptions numOpt, decimal value)
        {
            using FormInputDialog fsd = new FormInputDialog(title, promptText, numOpt, value);
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogShortResult(DialogResult.OK, fsd.GetShort())
                : new DialogShortResult(fsd.DialogResult, (short)value);
        }

        public static DialogByteResult ShowByte(string title, string promptText, NumericOptions numOpt, decimal value)
        {
            using FormInputDialog fsd = new FormInputDialog(title, promptText, numOpt, value);
            // Converting the fallback from decimal to byte drops any fraction, so 3.7 becomes 3.
            // It throws an OverflowException when the passed value lies outside 0 to 255.
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogByteResult(DialogResult.OK, fsd.GetByte())
                : new DialogByteResult(fsd.DialogResult, (byte)value);
        }

        public static DialogStringResult ShowString(string title, string promptText, NumericOptions numOpt, decimal value)
        {
            using FormInputDialog fsd = new FormInputDialog(title, promptText, numOpt, value);
            // The text fallback is formatted from the caller's decimal with the current culture,
            // the same way GetString formats its value.
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogStringResult(DialogResult.OK, fsd.GetString())
                : new DialogStringResult(fsd.DialogResult, value.ToString());
        }

        public static DialogFloatResult ShowFloat(string title, string promptText, NumericOptions numOpt, decimal value)
        {
            using FormInputDialog fsd = new FormInputDialog(title, promptText, numOpt, value);
            // Casting decimal to float never overflows here, but it can round as GetFloat does.
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogFloatResult(DialogResult.OK, fsd.GetFloat())
                : new DialogFloatResult(fsd.DialogResult, (float)value);
        }
    }
}
