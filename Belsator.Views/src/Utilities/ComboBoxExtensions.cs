/*
 * Fills a combo box with every member of an enum. The list shows a readable label, while
 * SelectedValue returns the enum member itself. Labels come from display or description text when
 * any member has such text, and otherwise from member names.
 */
using Belsator.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Views.Utilities
{
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// Setzt DataSource auf eine Liste von Objekten { Value = enumValue, Display = userfreundlicher Text }
        /// </summary>
        public static void PopulateFromEnum<TEnum>(this ComboBox comboBox)
            where TEnum : struct, Enum
        {
            // Members arrive in Enum.GetValues order, which sorts them by underlying value.
            var enums = Enum.GetValues(typeof(TEnum))
                            .Cast<TEnum>()
                            .Distinct()
                            .ToList();

            // Prüfen, ob mindestens ein Wert einen "Description"-Text hat
            bool hasAnyNonEmptyDescription = enums
                .Cast<Enum>()
                .Any(val => val.GetDisplayDescription() != "unknown"
                         || val.Description() != "unknown");

            var items = new List<object>();
            foreach (var e in enums)
            {
                string display;
                if (hasAnyNonEmptyDescription)
                {
                    display = e.GetDisplayDescription();
                    // The text "unknown" counts as no text. A member with neither text falls back
                    // to its name, so with A labelled "Alpha" and B unlabelled the list shows
                    // "Alpha" and "B".
                    if (display == "unknown")
                    {
                        var desc = e.Description();
                        display = (desc != "unknown") ? desc : e.ToString();
                    }
                }
                else
                {
                    display = e.ToString();
                }

                // Data binding finds these anonymous properties by name, so they must match the
                // DisplayMember and ValueMember strings set below.
                items.Add(new
                {
                    Value = e,
                    Display = display
                });
            }

            comboBox.DataSource = items;
            comboBox.DisplayMember = "Display";
            comboBox.ValueMember = "Value";
        }
    }
}
