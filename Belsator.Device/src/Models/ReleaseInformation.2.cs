using System;
using System.Reflection;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Models
{
    /// <summary>
    /// Firmware release information
    /// </summary>
    public class ReleaseInformation : IReleaseInformation
    {

        #region Private Members
        private readonly Source source;
        private int mFWLibMajorNum;
        private int mFWLibMinorNum;
        private string mFWLibRelease;
        private int mFWMajorNum;
        private int mFWMinorNum;
        private string mFWRelease;
        private bool mHandHeld; // hardware generation flag
        #endregion

        #region Constructors
        public ReleaseInformation()
        {
            source = new Source("BelsatorReleaseParser", "ReleaseParser:");
        }
        #endregion

        #region Public Properties

        public string FWLibRelease { get => mFWLibRelease; }
        public string FWRelease { get => mFWRelease; }
        #endregion

        #region Public Funtions

        /// <summary>
        /// Checks device firmware with limit values
        /// </summary>
        /// <param name="fwMajorNum">Major number of firmware</param>
        /// <param name="fwLibMajorNum">Major number of firmware library</param>
        /// <param name="fwLibMinorNum">Minor number of firmware library</param>
        /// <returns>True if the device firmware is at least the given release</returns>
        public bool CheckRelease(int fwMajorNum, int fwLibMajorNum, int fwLibMinorNum)
        {
            if (mFWMajorNum > fwMajorNum)
            {
                return true; //Major number is greater
            }
            else if (mFWMajorNum < fwMajorNum)
            {
                return false; // Major number is less
            }
            else
            {  // check firmware library numbers
                if (mFWLibMajorNum > fwLibMajorNum)
                {
                    return true;
                }
                else if (mFWLibMajorNum < fwLibMajorNum)
                {
                    return false;
                }
                else
                {
                    // Equal library minor numbers count as meeting the limit.
                    if (mFWLibMinorNum >= fwLibMinorNum)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
        }

        /// <summary>
        /// Set the firmware library revision
        /// This property has special meanings when the hardware is a hand held
        /// </summary>
        /// <param name="fwLibstring">Firmware library revision string</param>
        public void SetFWLibRelease(string fwLibstring)
        {
            // A hand held firmware string already carries the library revision, so the separate
            // library string is not used.
            if (mHandHeld == true)
            {
                return; // revision already extracted
            }

            string[] FwStr = fwLibstring.Split('.');

            try
            {
                // With two parts, "1.5" gives major 1 and minor 5 and keeps the text as given.
                if (FwStr.Length == 2)
                {
                    mFWLibMajorNum = Convert.ToInt16(FwStr[0]);
                    mFWLibMinorNum = Convert.ToInt16(FwStr[1]);
                    mFWLibRelease = fwLibstring;
                }
                else
                {
                    // Without a dot the first digit after leading zeros is the major and the rest
                    // the minor, e.g. "01001" gives 1 and 1, shown as "1.001".
                    fwLibstring = fwLibstring.TrimStart('0'); // rrrr  ---> D4 1d9   x.nnn,  eg 1.001
                    mFWLibMajorNum = Convert.ToInt16(fwLibstring.Substring(0, 1));
                    mFWLibMinorNum = Convert.ToInt16(fwLibstring.Substring(1));
                    mFWLibRelease = mFWLibMajorNum.ToString() + "." + mFWLibMinorNum.ToString("D3");
                }
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodInfo.GetCurrentMethod().Name),ErrorDict.ReleaseParser);
            }
        }
        /// <summary>
        /// Uses the firware revision string to extract the firmware major and
        /// minor numbers
        /// </summary>
        /// <param name="fwstring">Firmware revision string</param>
        public void SetFWRelease(string fwstring)
        {
            string[] FwStr = fwstring.Split('.');

            try
            {
                if (FwStr.Length == 4)
                {
                    // Set before the numbers are parsed, so a hand held string that fails to parse
                    // still blocks a later SetFWLibRelease.
                    mHandHeld = true; // hand held version check on return 
                    mFWMajorNum = Convert.ToInt16(FwStr[0]);
                    mFWMinorNum = Convert.ToInt16(FwStr[1]);
                    mFWLibMajorNum = Convert.ToInt16(FwStr[2].Substring(0, 1));
                    mFWLibMinorNum = Convert.ToInt16(FwStr[2].Substring(1) + FwStr[3]);
                    mFWRelease = mFWMajorNum.ToString() + "." + mFWMinorNum.ToString("D3");
                    mFWLibRelease = mFWLibMajorNum.ToString() + "." + mFWLibMinorNum.ToString("D3"); // Seems to be this rember for the hand held
                }
                else if (FwStr.Length == 3)
                {
                    // Three parts only give the library major; the library minor keeps whatever
                    // value it had before.
                    mHandHeld = true; // hand held version checked on return 
                    mFWMajorNum = Convert.ToInt16(FwStr[0]);
                    mFWMinorNum = Convert.ToInt16(FwStr[1]);
                    mFWLibMajorNum = Convert.ToInt16(FwStr[2].Substring(0, 1));
                    mFWRelease = mFWMajorNum.ToString() + "." + mFWMinorNum.ToString("D3");
                    mFWLibRelease = mFWLibMajorNum.ToString() + "." + mFWLibMinorNum.ToString("D3"); // Seems to be this rember for the hand held
                }
                else if (FwStr.Length == 2)
                {
                    mFWMajorNum = Convert.ToInt16(FwStr[0]);
                    mFWMinorNum = Convert.ToInt16(FwStr[1]);
                    mFWRelease = fwstring;
                }
                else
                {
                    // With no dot, e.g. "0205" gives firmware 2 and minor 5, shown as "2.005".
                    fwstring = fwstring.TrimStart('0'); // rrrr  ---> D4 1d9   x.nnn,  eg 1.001
                    mFWMajorNum = Convert.ToInt16(fwstring.Substring(0, 1));
                    mFWMinorNum = Convert.ToInt16(fwstring.Substring(1));
                    mFWRelease = mFWMajorNum.ToString() + "." + mFWMinorNum.ToString("D3");
                }
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodInfo.GetCurrentMethod().Name), ErrorDict.ReleaseParser);
            }
        }
        #endregion
    }

}
