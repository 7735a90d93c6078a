/*
 * Loads Profile objects from XML files that must validate against the schema stored in
 * Resources.Profile. The constructor parses that schema once into reader settings that every load
 * shares. TryLoadProfile deserializes under a write lock, so loads on one instance run one at a
 * time. A validation error makes the handler throw; TryLoadProfile catches that together with I/O
 * and deserialization errors, logs it, and returns false with a null profile.
 */
using Belsator.Assistent2.Properties;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Belsator.Assistent2.Utilities
{
    public class XmlFileReader : IDisposable
    {
        private readonly ReaderWriterLockSlim locker;
        private readonly XmlSchema schema;
        private bool disposedValue;
        private XmlReaderSettings settings;

        public XmlFileReader()
        {
            locker = new ReaderWriterLockSlim();
            using (StringReader stringReader = new StringReader(Resources.Profile))
                schema = XmlSchema.Read(stringReader, null);
            settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema
            };
            settings.Schemas.Add(schema);
            settings.ValidationEventHandler += Settings_ValidationEventHandler;
        }

        /// <summary>
        /// Lade ein Profil.
        /// </summary>
        /// <param name="profileName">Profilname</param>
        /// <param name="path">Pfad</param> 
        /// <returns></returns>
        public bool TryLoadProfile(string path, string profileName, out Profile profile)
        {
            // EnterWriteLock sits outside the try, so a call after Dispose has freed the lock
            // throws to the caller instead of returning false.
            locker.EnterWriteLock();
            try
            {
                // The file name is profileName followed by the Description text of
                // LoggingFileType.Profile, combined with path.
                using (StreamReader streamReader = new StreamReader(Path.Combine(path, profileName + LoggingFileType.Profile.Description())))
                using (XmlReader reader = XmlReader.Create(streamReader, settings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Profile));
                    profile = (Profile)serializer.Deserialize(reader);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                profile = null;
                return false;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        #region IDISPOSABLE INTERFACE

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                locker.Dispose();
                settings = null;
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion IDISPOSABLE INTERFACE

        #region XML VALIDATION

        /// <summary>
        /// Called when an error occurred during validation against the profile schema.
        /// </summary>
        private void Settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Throwing stops the read at the first schema error; the exception comes out of
            // Deserialize and lands in the catch of TryLoadProfile.
            throw new XmlSchemaException();
        }

        #endregion XML VALIDATION
    }
}
