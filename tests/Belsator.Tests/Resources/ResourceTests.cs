using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Belsator.Assistent2.Views;
using Xunit;

namespace Belsator.Tests.Resources
{
    [Collection("WinForms")]
    public class ResourceTests
    {
        /// <summary>
        /// Every resource set a part embeds (its forms' layouts and texts, its Properties.Resources)
        /// reads completely under Mono, and every Properties.Resources member the code reads finds
        /// its key: a wrong manifest name, a missing key or an entry Mono cannot build fails here.
        /// </summary>
        [Theory]
        [InlineData(typeof(Belsator.Enums.ComType))]
        [InlineData(typeof(Belsator.Logging.Logger))]
        [InlineData(typeof(Belsator.IO.Export.TextLogger))]
        [InlineData(typeof(Belsator.Views.InputDialog))]
        [InlineData(typeof(Belsator.Device.Views.FormSpectrumView))]
        [InlineData(typeof(Belsator.Assistent2.Views.FormConfig))]
        public void ResourceSets_LoadAndHoldEveryKeyTheCodeReads(Type typeInPart)
        {
            Assembly part = typeInPart.Assembly;

            foreach (string name in part.GetManifestResourceNames().Where(x => x.EndsWith(".resources")))
            {
                var manager = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), part);
                foreach (DictionaryEntry entry in manager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true))
                {
                    Assert.True(entry.Value != null, name + ": " + entry.Key);
                }
            }

            Type resources = part.GetType(part.GetName().Name + ".Properties.Resources", true);
            foreach (PropertyInfo property in resources.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.PropertyType != typeof(ResourceManager) && x.PropertyType != typeof(System.Globalization.CultureInfo)))
            {
                Assert.True(property.GetValue(null) != null, resources.FullName + "." + property.Name);
            }
        }
    
        /// <summary>
        /// Job 35: choosing English in the options re-applies the dialog's texts from the English
        /// resources, choosing Deutsch brings the German ones back. Closing the dialog reloads the
        /// stored settings, so only the thread cultures need restoring.
        /// </summary>
        [Fact]
        public void Options_LanguageSwitch_ReappliesTexts()
        {
            CultureSnapshot snapshot = new CultureSnapshot();
            try
            {
                using var form = new FormConfig();
                form.Show();
                var language = Control<ComboBox>(form, "cbLanguage");
                var general = Control<TabPage>(form, "tabPage1");

                language.SelectedIndex = 0;
                Assert.Equal("General", general.Text);
                Assert.Equal("Ask before closing", Control<CheckBox>(form, "cbAskBeforeClose").Text);

                language.SelectedIndex = 1;
                Assert.Equal("Allgemein", general.Text);
                form.Close();
            }
            finally
            {
                snapshot.Restore();
            }
        }

        private static T Control<T>(Form form, string name) where T : class
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private sealed class CultureSnapshot
        {
            private readonly System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            private readonly System.Globalization.CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

            public void Restore()
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }
    }
}
