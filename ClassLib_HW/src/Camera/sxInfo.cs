/*
 * Collects what a camera handle reports into an sxInfoPack record. readInfoPack queries the sensor
 * parameter block, the model id and the firmware version through SxCam. It splits the capability
 * byte into booleans, names the model through getModelName, and reads a build number only when the
 * firmware version passes a check. CCD_Flags holds exposure flag bits meant to be combined with
 * bitwise OR.
 */
using SxWinCS;
using Microsoft.Win32.SafeHandles;

using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public class sxInfo
    {
        #region Camera model names and identifiers.
        private const byte model_MX5 = 0x45;
        private const byte model_MX5C = 0x84;
        private const byte model_MX7 = 0x47;
        private const byte model_MX7C = 0xC7;
        private const byte model_MX8C = 0xC8;
        private const byte model_MX9 = 0x49;
        private const byte model_M25C = 0x59;
        private const byte model_M26C = 0x5A;
        private const byte model_H5 = 0x05;
        private const byte model_H5C = 0x85;
        private const byte model_H9 = 0x09;
        private const byte model_H9C = 0x89;
        private const byte model_H16 = 0x10;
        private const byte model_H18 = 0x12;
        private const byte model_H35 = 0x23;
        private const byte model_H36 = 0x24;
        private const byte model_H290 = 0x58;
        private const byte model_H694 = 0x57;
        private const byte model_H674 = 0x56;
        private const byte model_H694C = 0xB7;
        private const byte model_H674C = 0xB6;
        private const byte model_SuperStarC = 0x3A;
        private const byte model_SuperStarM = 0x19;
        private const byte model_LodeStar = 0x46;
        private const byte model_CoStar = 0x17;
        private const byte model_H814 = 0x28;
        private const byte model_H814C = 0xA8;
        private const byte model_UltraStarC = 0xBC;
        private const byte model_UltraStarM = 0x3C;
        private const byte model_H825 = 0x3B;
        private const byte model_H825C = 0xBB;
        #endregion

        /// <summary>
        /// Maps a model id to a name through a switch over the constants above; any other value,
        /// including one outside the byte range, gives "Unknown".
        /// </summary>
        public static string getModelName(int modelNumber)
        {
            switch (modelNumber)
            {
                case model_MX5:
                    return "MX5";
                case model_MX5C:
                    return "MX5C";
                case model_MX7:
                    return "MX7";
                case model_MX7C:
                    return "MX7C";
                case model_MX8C:
                    return "MX8C";
                case model_MX9:
                    return "MX9";
                case model_M25C:
                    return "M25C";
                case model_M26C:
                    return "M26C";
                case model_H5:
                    return "H5";
                case model_H5C:
                    return "H5C";
                case model_H9:
                    return "H9";
                case model_H9C:
                    return "H9C";
                case model_H16:
                    return "H16";
                case model_H18:
                    return "H18";
                case model_H35:
                    return "H35";
                case model_H36:
                    return "H36";
                case model_H290:
                    return "H290";
                case model_H694:
                    return "H694";
                case model_H674:
                    return "H674";
                case model_H694C:
                    return "H694C";
                case model_H674C:
                    return "H674C";
                case model_SuperStarC:
                    return "SuperStarC";
                case model_SuperStarM:
                    return "SuperStarM";
                case model_LodeStar:
                    return "LodeStar";
                case model_H814:
                    return "H814";
                case model_H814C:
                    return "H814C";
                case model_UltraStarC:
                    return "UltraStarC";
                case model_UltraStarM:
                    return "UltraStarM";
                case model_H825:
                    return "H825";
                case model_H825C:
                    return "H825C";
                default:
                    return "Unknown";
            }
        }
        /// <summary>
        /// The status of the parameter query goes into result, but every other field is filled
        /// whether or not that call succeeded, so callers check result first.
        /// </summary>
        public static sxInfoPack readInfoPack(SafeFileHandle camHandle)
        {
            // Passed by reference so that the library writes the sensor parameters into it.
            t_sxccd_params ccdStruct = new t_sxccd_params();
            var pack = new sxInfoPack();
            var usbCam = new SxCam();
            pack.result = (int)usbCam.sxGetCameraParams(camHandle, 0, ref ccdStruct);
            pack.imageWidth = ccdStruct.width;
            pack.imageHeight = ccdStruct.height;
            pack.pixelHeight = ccdStruct.pix_height;
            pack.pixelWidth = ccdStruct.pix_width;
            pack.colorMatrix = ccdStruct.color_matrix;
            pack.bitsPerPixel = ccdStruct.bits_per_pixel;
            pack.blackPixelsAtStart = ccdStruct.hfront_porch;
            pack.blackPixelsAtEnd = ccdStruct.hback_porch;
            pack.blackLinesAtStart = ccdStruct.vfront_porch;
            pack.blackLinesAtEnd = ccdStruct.vback_porch;
            //fill in boolean values for special capabilities
            if ((ccdStruct.extra_caps & 0x01) > 0)
            {
                // Each capability is one bit of extra_caps: 0x01 Star2K, 0x04 EEPROM, 0x08 guider,
                // 0x10 cooler, 0x20 shutter. For extra_caps 0x19, Star2K, guider and cooler are
                // true and the other two are false; bit 0x02 is not read here.
                pack.hasStar2K = true;
            }
            else
            {
                pack.hasStar2K = false;
            }
            if ((ccdStruct.extra_caps & 0x04) > 0)
            {
                pack.hasEEProm = true;
            }
            else
            {
                pack.hasEEProm = false;
            }
            if ((ccdStruct.extra_caps & 0x08) > 0)
            {
                pack.hasGuider = true;
            }
            else
            {
                pack.hasGuider = false;
            }
            if ((ccdStruct.extra_caps & 0x10) > 0)
            {
                pack.hasCooler = true;
            }
            else
            {
                pack.hasCooler = false;
            }
            if ((ccdStruct.extra_caps & 0x20) > 0)
            {
                pack.hasShutter = true;
            }
            else
            {
                pack.hasShutter = false;
            }
            // The model id read here also selects cameraName on the next line.
            pack.cameraModel = usbCam.sxGetCameraModel(camHandle);
            pack.cameraName = getModelName(pack.cameraModel);
            // buildNumber stays 0 unless the firmware check below passes.
            pack.buildNumber = 0;
            int fwVersion = (int)usbCam.sxGetFirmwareVersion(camHandle);
            // The upper part of the firmware word is its high 16 bits and the lower part its low
            // 16 bits: 0x00010012 gives 1 and 18.
            pack.upperFirmwareVersion = fwVersion >> 16;
            pack.lowerFirmwareVersion = fwVersion & 0xffff;
            // The build number is read only when the upper part is at least 1 and the lower part
            // is at least 16, each part compared on its own.
            if ((pack.upperFirmwareVersion >= 1) && (pack.lowerFirmwareVersion >= 16))
            {
                pack.buildNumber = usbCam.sxGetBuildNumber(camHandle);
            }

            return pack;
        }
    }

    /// <summary>
    /// Bit values for exposure flags: FIELD_BOTH equals FIELD_ODD | FIELD_EVEN, and the three
    /// shutter flags occupy the top three bits of the word.
    /// </summary>
    public class CCD_Flags
    {
        //exposure flag constants.
        public const ushort CCD_WIPE_ALL = 0x0000;
        public const ushort CCD_FLAGS_FIELD_ODD = 0x0001;
        public const ushort CCD_FLAGS_FIELD_EVEN = 0x0002;
        public const ushort CCD_FLAGS_FIELD_BOTH = 0x0003;
        public const ushort CCD_FLAGS_SPARE2 = 0x0004;
        public const ushort CCD_FLAGS_NOWIPE_FRAME = 0x0008;
        public const ushort CCD_FLAGS_SPARE4 = 0x0010;
        public const ushort CCD_FLAGS_TDI = 0x0020;
        public const ushort CCD_FLAGS_NOCLEAR_FRAME = 0x0040;
        public const ushort CCD_FLAGS_NOCLEAR_REGISTER = 0x0080;
        public const ushort CCD_FLAGS_SPARE8 = 0x0001;
        public const ushort CCD_FLAGS_SPARE9 = 0x0002;
        public const ushort CCD_FLAGS_SPARE10 = 0x0004;
        public const ushort CCD_FLAGS_SPARE11 = 0x0008;
        public const ushort CCD_FLAGS_SPARE12 = 0x0010;
        public const ushort CCD_FLAGS_SHUTTER_MANUAL = 0x2000;
        public const ushort CCD_FLAGS_SHUTTER_OPEN = 0x4000;
        public const ushort CCD_FLAGS_SHUTTER_CLOSE = 0x8000;
    }
    /// <summary>
    /// Plain record with no behaviour, which readInfoPack fills from the native parameter block,
    /// the model query and the firmware query.
    /// </summary>
    public class sxInfoPack
    {
        public int imageWidth;
        public int imageHeight;
        public float pixelWidth;
        public float pixelHeight;
        public int colorMatrix;
        public byte bitsPerPixel;
        public bool hasStar2K;
        public bool hasEEProm;
        public bool hasGuider;
        public bool hasCooler;
        public bool hasShutter;
        public bool isInterlaced;
        public int cameraModel;
        public string cameraName;
        /// <summary>
        /// Front and back porch counts from the sensor parameters, kept as black pixels and black
        /// lines at each edge.
        /// </summary>
        public int blackPixelsAtStart;
        public int blackPixelsAtEnd;
        public int blackLinesAtStart;
        public int blackLinesAtEnd;
        /// <summary>
        /// The two halves of the firmware word, as split in readInfoPack.
        /// </summary>
        public int upperFirmwareVersion;
        public int lowerFirmwareVersion;
        public int buildNumber;
        public byte[] serialNumber;
        /// <summary>
        /// Status of the native parameter query, cast to int.
        /// </summary>
        public int result;
    }
}
