/*
 * Type description provider that makes TypeDescriptor report and construct TBase whenever
 * TAbstract is requested. Every other type falls through to the provider already registered for
 * TAbstract.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belsator.Device.Utilities
{
    // base class which redirects the type description for instances of TAbstract to TBase.
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        /// <summary>
        /// Chaining to the existing provider keeps the default behaviour for every request that the
        /// checks below do not match.
        /// </summary>
        public AbstractControlDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            // Types are matched by full type name, not by type identity.
            if (objectType.FullName == typeof(TAbstract).FullName)
            {
                return typeof(TBase);
            }
            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(
            IServiceProvider provider,
            Type objectType,
            Type[] argTypes,
            object[] args)
        {
            if (objectType.FullName == typeof(TAbstract).FullName)
            {
                objectType = typeof(TBase);
            }
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
