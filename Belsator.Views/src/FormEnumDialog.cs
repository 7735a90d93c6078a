/*
 * Shows an enum's members in a fixed drop-down, preselects the given member and returns the chosen
 * one from the list's bound value.
 */
using Belsator.Views.Utilities;
using System;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal partial class FormEnumDialog<TEnum> : FormValueDialog
        where TEnum : struct, Enum
    {
        public FormEnumDialog(string title, TEnum value)
        {
            InitializeComponent();
            Text = title;
            // Binding has to come first, because SelectedValue is matched against the bound items.
            cbEnumNames.PopulateFromEnum<TEnum>();
            cbEnumNames.DropDownStyle = ComboBoxStyle.DropDownList;
            cbEnumNames.SelectedValue = value;
        }

        public TEnum GetSelectedValue()
        {
            // SelectedValue holds the enum member itself, so a plain cast recovers it.
            return (TEnum)cbEnumNames.SelectedValue;
        }
    }
}
