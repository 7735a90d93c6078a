using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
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
    }
}
