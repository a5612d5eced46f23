using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    /// <summary>
    /// class that defines a capillary alignment -
    /// special struct for each camera channel, not general
    /// </summary>
    public class clsOpticalAlignData
    {
        #region Constructors

        /// <summary>
        /// Runs once before the first use of this class. The default file is written only when the
        /// running executable is a module of the assembly holding AppInfo, and only if no alignment
        /// file exists yet.
        /// </summary>
        static clsOpticalAlignData()
        {
            // if this is the module for Fragment_Analyzer.exe itself, create a default alignment data file
            if (Assembly.GetAssembly(typeof(AppInfo)).GetModule(Path.GetFileName(Application.ExecutablePath)) != null)
            {
                if (!File.Exists(AppInfo.AlignmentFile))
                {
                    // The default instance has _Set false, so it is saved as an unaligned
                    // calibration.
                    clsOpticalAlignData Data = new clsOpticalAlignData();
                    SaveAlignment(AppInfo.AlignmentFile, Data);
                }
            }
        }

        public clsOpticalAlignData()
        {
            // set up so that it covers what the device currently sees
            _Set = false;
            // With no camera connected, _CameraSubWindow stays an empty rectangle.
            if (clsCameraConnect.Instance.Camera != null)
            {
                _CameraSubWindow = clsCameraConnect.Instance.Camera.WindowMax;
            }
            _Blue = new clsOpticalAlignData.Channel();
        }

        /// <summary>
        /// Throws if the file cannot be read; the fields are copied from the instance read from the
        /// file, so _Blue is that instance's channel object.
        /// </summary>
        public clsOpticalAlignData(string FileName)
        {
            clsOpticalAlignData Alignment;
            if (GetAlignment(FileName, out Alignment))
            {
                _CameraSubWindow = Alignment._CameraSubWindow;
                _Blue = Alignment._Blue;
                _Set = Alignment._Set;
            }
            else
            {
                throw new Exception("Could not open capillary alignment file");
            }
        }
        #endregion

        #region Vars

        public bool _Set; // true if it has been set, otherwise no alighnment

        public Channel _Blue;

        public Rectangle _CameraSubWindow;
        #endregion

        #region Methods

        /// <summary>
        /// Only the blue channel decides the result.
        /// </summary>
        public bool SanityCheck()
        {
            bool Result = false;

            // look at blue - it is sufficient to assume that the blue channel is 
            // going to exist all the time - if not, we have a problem elsewhere.
            if (_Blue.SanityCheck())
            {
                Result = true;
            }
            
            return Result;
        }

        /// <summary>
        /// serializes out an alignment file
        /// </summary>
        public static bool SaveAlignment(string FileName, clsOpticalAlignData Alignment)
        {
            bool Result = false;

            try
            {
                // XmlSerializer needs the public parameterless constructors of this class and
                // Channel, and it writes their public fields.
                XmlSerializer ser = new XmlSerializer(typeof(clsOpticalAlignData));
                TextWriter writer = new StreamWriter(FileName);
                ser.Serialize(writer, Alignment);
                writer.Close();
                Result = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Capillary Align", "SaveAlignment: " + e.Message);
            }

            return Result;
        }

        /// <summary>
        /// deserializes an alignment file
        /// </summary>
        public static bool GetAlignment(string FileName, out clsOpticalAlignData Alignment)
        {
            bool Result = false;

            try
            {
                using (StreamReader reader = new StreamReader(FileName))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(clsOpticalAlignData));
                    XmlReader xmlReader = XmlReader.Create(reader);
                    Object obj = ser.Deserialize(xmlReader);
                    Alignment = obj as clsOpticalAlignData;
                    xmlReader.Close();
                }

                Result = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Capillary Align", "GetAlignment: " + e.Message);
                // The out value must be assigned on every path; on failure the caller gets null
                // and false.
                Alignment = null;
            }

            return Result;
        }
        #endregion


        public class Channel
        {
            #region Constructors
            public Channel()
            {
                _Set = false;
                _Threshold = 0;
                _PDWidth = 3;
                _RefBase = false;
                _Window = new Rectangle();
                // Starts as all zeros with an empty window, so SanityCheck fails until a real
                // alignment is stored.
                _Capillary = new int[C_Config.numberOfCaps];
            }
            #endregion

            #region Vars

            public bool _Set; // true if it has been set, otherwise no alignment

            public bool _RefBase; // true if it is the reference base

            public Rectangle _Window;
            public int[] _Capillary;

            public double _Threshold;
            public double _PDWidth;
            #endregion

            #region Methods

            /// <summary>
            /// called when an alignment is loaded to check its sanity
            /// </summary>
            public bool SanityCheck()
            {
                bool Result = false;

                // An empty window counts as never set, and the capillary count must match the
                // configured number.
                if ((_Window != new Rectangle())
                    && (_Capillary != null)
                    && (_Capillary.Length == C_Config.numberOfCaps))
                    {
                        bool All_Capillaries_OK = true;
                        for (int i = 0; i < _Capillary.Length; i++)
                        {
                            // Each position must lie in [X, X+Width) and be strictly ascending,
                            // e.g. X=100, Width=500 allows 100 to 599, and a repeated value fails.
                            if ((_Capillary[i] < _Window.X)
                               || (_Capillary[i] >= _Window.X + _Window.Width)
                               || ((i > 0) && (_Capillary[i - 1] >= _Capillary[i])))
                            {
                                All_Capillaries_OK = false;
                                break;
                            }
                        }
                        Result = All_Capillaries_OK;
                    }

                return Result;
            }
            #endregion
        }
    }
}
