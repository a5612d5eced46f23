namespace ClassLib_HW.Camera
{
    /// <summary>
    /// Camera model codes, each paired with a display name. Some colour models differ from the mono
    /// code only by ColourBit: H5 0x05 and H5C 0x85, H9 0x09 and H9C 0x89.
    /// </summary>
    public class sxModels
    {
        // models
        public const int H5 = 0x05;          // HX5
        public const string nameH5 = "H5";          // HX5
        public const int H5C = 0x85;         // HX5C
        public const string nameH5C = "H5C";         // HX5C

        public const int H9 = 0x09;          // HX9
        public const string nameH9 = "H9";          // HX9
        public const int H9C = 0x89;         // HX9C
        public const string nameH9C = "H9C";         // HX9C
        public const int LS9 = 0x39;         // Lodestar (LS9C)
        public const string nameLS9 = "Dont Know";         // Lodestar (LS9C)
        public const int LX9 = 0x3A;         // Lodestar (LX9C)
        /// <summary>
        /// nameLX9 and nameSS9 are both "SuperStar", so a display name alone does not identify one
        /// code.
        /// </summary>
        public const string nameLX9 = "SuperStar";        // Superstar (SS9C)
        public const int H16 = 0x10;         // HX16
        public const string nameH16 = "H16";         // HX16
        // Begin H18 Models
        public const int H18 = 0x12;         // HX18
        public const string nameH18 = "H18";         // HX18
        // End H18 Models
        // Begin H35/36 Models
        public const int H35 = 0x23;         // HX35
        public const string nameH35 = "H35";         // HX35
        public const int H36 = 0x24;         // HX36
        public const string nameH36 = "H36";         // HX36
        // End H35/36 Models
        // Begin H674/H694/290 Models
        public const int H674 = 0x56;        // HX674
        public const string nameH674 = "H674";        // HX674
        public const int H674C = 0xB6;       // HX674C
        public const string nameH674C = "H674C";       // HX674C
        public const int H694 = 0x57;        // HX694
        public const string nameH694 = "H694";        // HX694
        public const int H694C = 0xB7;       // HX694C
        public const string nameH694C = "H694C";       // HX694C
        public const int H290 = 0x58;        // HX290
        public const string nameH290 = "H290";        // HX290
        // End H674/H694/290 Models
        // Begin H814 Models
        public const int H814 = 0x28;        // HX814
        public const string nameH814 = "H814";        // HX814
        public const int H814C = 0xA8;       // HX814C
        public const string nameH814C = "H814C";       // HX814C
        // End H814 Models
        // Begin H825 Models
        public const int H825 = 0x3B;        // HX825
        public const string nameH825 = "H825";        // HX825
        public const int H825C = 0xBB;       // HX825C
        public const string nameH825C = "H825C";       // HX825C
        // End H825 Models
        public const int SS9 = 0x19;         // SuperStar (SS9)
        public const string nameSS9 = "SuperStar";        // Superstar (SS9)
        // Begin UltraStar Models
        public const int UltraStar = 0x3C;   // UltraStar
        public const string nameUltraStar = "UltraStar";  // UltraStar
        /// <summary>
        /// UltraStarC and H825C share 0xBB. Both cannot be case labels in one switch, because
        /// duplicate labels do not compile.
        /// </summary>
        public const int UltraStarC = 0xBB;  // UltraStarC
        public const string nameUltraStarC = "UltraStarC"; // UltraStarC
        // End UltraStar Models
        // Begin MX5 Models
        public const int MX5 = 0x45;         // MX5
        public const string nameMX5 = "MX5";         // MX5
        public const int MX5C = 0x84;        // MX5C
        public const string nameMX5C = "MX5C";        // MX5C
        public const int LX1 = 0x46;         // LodeStar (LX1/LX1C)
        public const string nameLX1 = "LodeStar";      // LodeStar (LX1/LX1C)
        // End MX5 Models

        // Begin MX7 Models
        public const int MX7 = 0x47;         // MX7
        public const string nameMX7 = "MX7";         // MX7
        public const int MX7C = 0xC7;        // MX7C
        public const string nameMX7C = "MX7C";        // MX7C
        public const int MX8C = 0xC8;        // MX8C
        public const string nameMX8C = "MX8C";        // MX8C
        // End MX7 Models

        // Begin MX9 Models
        public const int MX9 = 0x49;         // MX9
        public const string nameMX9 = "MX9";         // MX9
        // End MX9 Models

        public const int M25C = 0x59;        // M25C
        public const string nameM25C = "M25C";        // M25C
        public const int M26C = 0x5A;        // M26C
        public const string nameM26C = "M26C";        // M26C
        // if the 64-bit bit is set, mask off bit to get the model
        public const int MxBit = 0x40;

        // if the Colour bit is set, mask off bit to get the model
        public const int ColourBit = 0x80;
    }
}
