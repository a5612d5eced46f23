/*
 * Keeps a ring buffer of recent camera frames and feeds it to a list of sub-window TDI items.
 * Setting Camera subscribes to the device's frame and window events, hands the camera to every
 * item and sizes the buffer as VirWinCnt frames of the camera window, stored as [slot][x][y]. Each
 * received frame overwrites the oldest slot, then every item gets the whole buffer and the newest
 * slot index so it can assemble its own TDI image. VirWinCnt is pushed to every item as the buffer
 * is rebuilt, so items and buffer agree on the slot count that SetDataTDI wraps around.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace ClassLib_HW.Camera
{
    #region Sub-Window TDI (Time Delay Integration) Process

    /// <summary>
    /// Sub-Window TDI Collection Class for 2C (Two-Coordination)-Linear Camera
    /// </summary>
    public class SubWindowTDIProcess_2C : Collection<SubWindowTDI_2C>
    {
        #region [Constructors]

        /// <summary>
        /// Constructor of Sub-Window TDI Collection Class for 2C (Two-Coordination)-Linear Camera
        /// </summary>
        /// <param name="camera">2C-Camera</param>
        public SubWindowTDIProcess_2C(Cam2C_Device camera)
        {
            // Goes through the Camera property, so a null camera leaves the collection
            // unsubscribed and without a buffer until a camera is set.
            this.Camera = camera;
        }

        #endregion

        #region [Variables]

        /// <summary>
        /// 2C (Two-Coordination)-Linear Camera Device
        /// </summary>
        private Cam2C_Device _Camera;
        /// <summary>
        /// Values of Sub-Windows TDI History
        /// </summary>
        private ushort[][][] _DataHistory;
        /// <summary>
        /// Value of Virtual Windows Count
        /// </summary>
        private int _VirWinCnt = 1;
        /// <summary>
        /// Recent Index
        /// </summary>
        private int _RecentTimeIdx;

        #endregion

        #region [Properties]

        /// <summary>
        /// Sub-Window TDI by Name
        /// </summary>
        /// <param name="Name">Name</param>
        public SubWindowTDI_2C this[string Name]
        {
            // Linear search that returns the first item with an equal name, so with duplicate
            // names the later items are not reachable here; an unknown name gives null.
            get
            {
                SubWindowTDI_2C retValue = null;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this.Items[i].Name == Name)
                    {
                        retValue = this.Items[i];
                        break;
                    }
                }
                return retValue;
            }
        }

        /// <summary>
        /// Camera
        /// </summary>
        public Cam2C_Device Camera
        {
            get { return _Camera; }
            set { SetCamera(value); }
        }
        /// <summary>
        /// Value of Virtual Windows Count
        /// </summary>
        public int VirWinCnt
        {
            get { return _VirWinCnt; }
            set { SetVirtualWindowCount(value); }
        }
        /// <summary>
        /// Value of Sub-Window TDI History
        /// </summary>
        public ushort[][][] DataHistory
        {
            get { return _DataHistory; }
        }

        #endregion

        #region [Methods]
        /// <summary>
        /// Cleanup
        /// </summary>
        public void Cleanup()
        {
            // Removing with a new delegate instance detaches the handlers added in SetCamera
            // because delegates compare equal by target and method; the items keep their own
            // window handlers until their own Cleanup runs.
            if (_Camera != null)
            {
                _Camera.DataReceivedFromCamera -= new CameraDeviceEvent(_Camera_DataReceivedFromCamera);
                _Camera.CameraWindowChanged -= new CameraDeviceEvent(_Camera_CameraWindowChanged);
                _Camera = null;
            }

            if (_DataHistory != null)
            {
                for (int i = 0; i < _DataHistory.Length; i++)
                {
                    if (_DataHistory[i] != null)
                    {
                        for (int j = 0; j < _DataHistory[i].Length; j++)
                        {
                            _DataHistory[i][j] = null;
                        }
                        _DataHistory[i] = null;
                    }
                }
                _DataHistory = null;
            }
        }

        /// <summary>
        /// Insert Item
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="item">Sub-Window TDI</param>
        protected override void InsertItem(int index, SubWindowTDI_2C item)
        {
            // New items take the current camera and slot count before joining, so they size their
            // strips like the existing items; Collection<T>.Add also passes through here.
            item.Camera = _Camera;
            item.VirWinCnt = _VirWinCnt;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Set Camera
        /// </summary>
        /// <param name="camera">Camera</param>
        protected virtual void SetCamera(Cam2C_Device camera)
        {
            // A null camera is ignored and the previous camera stays in use.
            if (camera != null)
            {
                if (_Camera != null)
                {
                    _Camera.DataReceivedFromCamera -= new CameraDeviceEvent(_Camera_DataReceivedFromCamera);
                    _Camera.CameraWindowChanged -= new CameraDeviceEvent(_Camera_CameraWindowChanged);
                }
                _Camera = camera;
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Camera = camera;
                }
                // The buffer is sized from the new camera's window before the handlers are
                // attached, so the first frame event finds a buffer of matching size.
                this.InitializeDataHistory();
                _Camera.DataReceivedFromCamera += new CameraDeviceEvent(_Camera_DataReceivedFromCamera);
                _Camera.CameraWindowChanged += new CameraDeviceEvent(_Camera_CameraWindowChanged);
            }
        }
        /// <summary>
        /// Set Virtual Windows Count
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        protected virtual void SetVirtualWindowCount(int count)
        {
            if (count > 0)
            {
                _VirWinCnt = count;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.Items[i].VirWinCnt = count;
                }
                // The buffer size comes from the camera window, so without a camera only the count
                // is stored and the buffer is built later in SetCamera.
                if (_Camera != null)
                {
                    this.InitializeDataHistory();
                }
            }
        }
        /// <summary>
        /// Initialize History of 2C-Camera's TDI Data
        /// </summary>
        protected virtual void InitializeDataHistory()
        {
            _DataHistory = new ushort[_VirWinCnt][][];
            for (int t = 0; t < _VirWinCnt; t++)
            {
                _DataHistory[t] = new ushort[_Camera.Window.Width][];
                for (int x = 0; x < _Camera.Window.Width; x++)
                {
                    _DataHistory[t][x] = new ushort[_Camera.Window.Height];
                    for (int y = 0; y < _Camera.Window.Height; y++)
                    {
                        if (x < _DataHistory[t].Length)
                        {
                            if (y < _DataHistory[t][x].Length)
                            {
                                _DataHistory[t][x][y] = 0;
                            }
                        }
                    }
                }
            }
            // Starting at the last slot makes the first frame wrap to slot 0: with VirWinCnt 3,
            // frames land in slots 0, 1, 2, 0 and so on.
            _RecentTimeIdx = _VirWinCnt - 1;
        }

        /// <summary>
        /// Event of Data Received from Camera
        /// </summary>
        protected virtual void OnDataReceivedFromCamera()
        {
            // Moves to the slot holding the oldest frame and overwrites it, so the buffer keeps
            // the last VirWinCnt frames.
            _RecentTimeIdx++;
            if (_RecentTimeIdx >= _VirWinCnt)
            {
                _RecentTimeIdx = 0;
            }
            // Copies column by column with each source column's length, so the camera image must
            // fit the window the buffer was sized for, or the indexing or Array.Copy throws.
            for (int i = 0; i < _Camera.Image2DArr.Length; i++)
            {
                Array.Copy(_Camera.Image2DArr[i], _DataHistory[_RecentTimeIdx][i], _Camera.Image2DArr[i].Length);
            }

            // Every item gets the shared buffer itself and the newest slot, from which it steps
            // back through older slots.
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].SetDataTDI(_DataHistory, _RecentTimeIdx);
            }
        }

        #endregion

        #region [Events]

        private void _Camera_DataReceivedFromCamera(object sender, EventArgs e)
        {
            this.OnDataReceivedFromCamera();
        }
        private void _Camera_CameraWindowChanged(object sender, EventArgs e)
        {
            // A new window size invalidates the buffer, so it is rebuilt at the new size and all
            // earlier frames are dropped.
            this.InitializeDataHistory();
        }

        #endregion
    }

    #endregion
}
