using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Belsator.Assistent2.Properties;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Assistent2.Utilities
{
	/// <summary>
	/// Service for reading Xml-files.
	/// </summary>
	/// <seealso cref="System.IDisposable"/>
	public class XmlFileReader : IDisposable
	{
		#region fields

		private XmlReaderSettings settings;
		private readonly XmlSchema schema;
		private readonly ReaderWriterLockSlim locker;
		private readonly Source source;

		#region IDisposable

		private bool disposedValue;

		#endregion IDisposable

		#endregion fields

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlFileReader"/> class.
		/// </summary>
		public XmlFileReader()
		{
			source = new Source(nameof(XmlFileReader), "Read Xml:");
			locker = new ReaderWriterLockSlim();

			// The schema is read once, from the resource text, and every load by this instance is
			// validated against it.
			using (StringReader sreader = new StringReader(Resources.Profile))
				schema = XmlSchema.Read(sreader, null);
			settings = new XmlReaderSettings
			{
				ValidationType = ValidationType.Schema
			};
			settings.Schemas.Add(schema);
			// Schema errors are turned into exceptions, so invalid files fail instead of being
			// deserialized.
			settings.ValidationEventHandler += Settings_ValidationEventHandler;
		}

		/// <summary>
		/// Tries the load <see cref="Belsator.Utilities.Profile"/> from xml-file.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="profileName">Name of the profile.</param>
		/// <param name="profile">The profile.</param>
		/// <returns></returns>
		public bool TryLoadProfile(string path, string profileName, out Profile profile)
		{
			// Exclusive lock: only one profile load runs at a time on this instance.
			locker.EnterWriteLock();
			try
			{
				// The file name is the profile name plus the profile extension, inside path.
				string fullname = Path.Combine(path, profileName + LoggingFileType.ProfileXml.Description());

				using (StreamReader sreader = new StreamReader(fullname))

				using (XmlReader xreader = XmlReader.Create(sreader, settings))
				{
					XmlSerializer deserializer = new XmlSerializer(typeof(Profile));
					profile = (Profile)deserializer.Deserialize(xreader);
				}

				return true;
			}
			catch (Exception ex)
			{
				// Missing files, schema errors and deserialization errors all end here. They are
				// logged, and the method returns false with a null profile.
				Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{ex.Message}");
				profile = null;
				return false;
			}
			finally
			{
				// The lock is released on every path.
				locker.ExitWriteLock();
			}
		}

		#region eventMethods

		private void Settings_ValidationEventHandler(object sender, ValidationEventArgs e)
		{
			throw new XmlSchemaException();
		}

		#endregion eventMethods

		#region IDisposable

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				// After disposal, TryLoadProfile fails as soon as it tries to take the disposed
				// lock.
				locker.Dispose();
				settings = null;
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable
	}
}
