/*
 * Opens the enum dialog modally and returns the outcome together with the chosen member.
 */
using Belsator.Utilities;
using System;
using System.Windows.Forms;

namespace Belsator.Views
{
    public static class EnumDialog
    {
        public static DialogEnumResult<TEnum> Show<TEnum>(
            string title,
            TEnum value)
            where TEnum : struct, Enum
        {
            using FormEnumDialog<TEnum> fsd = new FormEnumDialog< TEnum>(title, value);
            // A close other than OK reports default(TEnum), the zero value, and not the value
            // passed in. Closing the window with its close box counts as Cancel.
            if (fsd.ShowDialog() == DialogResult.OK)
            {
                return new DialogEnumResult<TEnum>(DialogResult.OK, fsd.GetSelectedValue());
            }

            //Abbruch
            return new DialogEnumResult<TEnum>(fsd.DialogResult, default(TEnum));
        }
    }
}
