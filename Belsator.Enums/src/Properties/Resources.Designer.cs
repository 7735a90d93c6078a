using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Belsator.Enums.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Belsator.Enums.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Ascii
        {
            get { return ResourceManager.GetString("Ascii", resourceCulture); }
        }

        public static string Continious
        {
            get { return ResourceManager.GetString("Continious", resourceCulture); }
        }

        public static string Current
        {
            get { return ResourceManager.GetString("Current", resourceCulture); }
        }

        public static string Modbus
        {
            get { return ResourceManager.GetString("Modbus", resourceCulture); }
        }

        public static string None
        {
            get { return ResourceManager.GetString("None", resourceCulture); }
        }

        public static string Timed
        {
            get { return ResourceManager.GetString("Timed", resourceCulture); }
        }

        public static string Voltage
        {
            get { return ResourceManager.GetString("Voltage", resourceCulture); }
        }
    }
}
