/*
 * Wraps a DEV_BROADCAST_VOLUME notification. It records the volume flags as a VolumeType and turns
 * the unit bitmask into drive letters.
 */
using System;
using System.Collections.Generic;

using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Constants;
using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Structures;

namespace GH1x00Configurator.Common.DeviceUtils
{
    public class Volume : IDevice
    {
        #region Fields
        private VolumeType volumeType;
        private List<char> letters = new List<char>();

        #endregion

        #region Constructors
        internal Volume(DEV_BROADCAST_VOLUME volume)
        {
            // Enum.ToObject accepts flag values that are not VolumeType members without throwing.
            volumeType = (VolumeType)Enum.ToObject(typeof(VolumeType), volume.dbcv_flags);
            
            // Bits 0 to 25 are scanned, and bit i-1 becomes the character with code i+64. For
            // example, bit 0 gives 'A' and bit 3 gives 'D', so a mask of 0x5 yields A and C.
            for (int i = 1; i <= 26; i++)
            {
                if ((volume.dbcv_unitmask & (1 << (i - 1))) != 0)
                {
                    letters.Add(Convert.ToChar(i + 64));
                }
            }
        }
        #endregion

        #region Properties

        public VolumeType VolumeType
        {
            get { return volumeType; }
        }

        public char[] VolumeDrives
        {
            // Returns a new array on each call, so callers cannot change the stored list.
            get { return letters.ToArray(); }
        }

        #endregion
    }
}
