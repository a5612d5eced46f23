/*
 * Keeps a named list of TDI sub-windows that share one camera and strip count, and feeds them from
 * a ring of recent frames. Each DataReceivedFromCamera event advances the ring index, copies the
 * camera's column arrays into that slot, and passes the whole ring and the index to every
 * sub-window's SetDataTDI. The ring has VirWinCnt slots sized to the camera window and is rebuilt
 * when the camera, the count or the camera window changes.
 */
using System;
using System.Collections.ObjectModel;

namespace ClassLib_HW.Camera
{
    public class SubWindowTDIProcess : Collection<SubWindowTDI>
    {
        #region Private Fields
        private int _VirWinCnt = 1;
        private CameraDevice _Camera;
        /// <summary>
        /// Ring of frames indexed [slot][x][y]; _RecentTimeIdx marks the slot written last.
        /// </summary>
        private ushort[][][] _DataHistory;
        private int _RecentTimeIdx;
        #endregion
        #region Public Properties
        /// <summary>
        /// Returns the first item whose Name matches, or null when none does.
        /// </summary>
        public SubWindowTDI this[string Name]
        {
            get
            {
                SubWindowTDI ret = null;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].Name == Name)
                    {
                        ret = Items[i];
                        break;
                    }
                }
                return ret;
            }
        }

        public CameraDevice Camera
        {
            get { return _Camera; }
            set { SetCamera(value); }
        }

        public int VirWinCnt
        {
            get { return _VirWinCnt; }
            set { SetVirtualWindowCount(value); }
        }

        public ushort[][][] DataHistory
        {
            get { return _DataHistory; }
        }
        #endregion
        #region Constructors
        public SubWindowTDIProcess(CameraDevice camera)
        {
            // A null camera is ignored here, so no history or subscriptions exist until a camera
            // is assigned.
            this.Camera = camera;
        }

        /// <summary>
        /// Detaches both handlers and releases the ring; the contained sub-windows are not cleaned
        /// up here.
        /// </summary>
        public void Cleanup()
        {
            if (_Camera != null)
            {
                _Camera.DataReceivedFromCamera -= _Camera_DataReceivedFromCamera;
                _Camera.CameraWindowChanged -= _Camera_CameraWindowChanged;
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
        /// New items get the collection's camera, then its strip count, before being added, so they
        /// match the others.
        /// </summary>
        protected override void InsertItem(int index, SubWindowTDI item)
        {
            item.Camera = _Camera;
            item.VirWinCnt = _VirWinCnt;
            base.InsertItem(index, item);
        }

        protected virtual void SetCamera(CameraDevice camera)
        {
            if (camera != null)
            {
                if (_Camera != null)
                {
                    _Camera.DataReceivedFromCamera -= _Camera_DataReceivedFromCamera;
                    _Camera.CameraWindowChanged -= _Camera_CameraWindowChanged;
                }

                _Camera = camera;

                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Camera = camera;
                }

                // The ring is built before subscribing, so the first frame event finds storage
                // ready.
                InitializeDataHistory();

                _Camera.DataReceivedFromCamera += _Camera_DataReceivedFromCamera;
                _Camera.CameraWindowChanged += _Camera_CameraWindowChanged;
            }
        }

        protected virtual void SetVirtualWindowCount(int count)
        {
            if (count > 0)
            {
                _VirWinCnt = count;

                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].VirWinCnt = count;
                }

                // Without a camera there is no window size, so the ring waits until SetCamera
                // builds it.
                if (_Camera != null)
                {
                    InitializeDataHistory();
                }
            }
        }

        protected virtual void InitializeDataHistory()
        {
            _DataHistory = new ushort[_VirWinCnt][][];
            for (int i = 0; i < _VirWinCnt; i++)
            {
                _DataHistory[i] = new ushort[_Camera.Window.Width][];
                for (int j = 0; j < _Camera.Window.Width; j++)
                {
                    _DataHistory[i][j] = new ushort[_Camera.Window.Height];
                    for (int k = 0; k < _Camera.Window.Height; k++)
                    {
                        if (j < _DataHistory[i].Length && k < _DataHistory[i][j].Length)
                        {
                            _DataHistory[i][j][k] = 0;
                        }
                    }
                }
            }

            // Starting at the last slot makes the first frame wrap to slot 0. With 3 slots, frames
            // land in 0, 1, 2, 0, and so on.
            _RecentTimeIdx = _VirWinCnt - 1;
        }

        protected virtual void OnDataReceivedFromCamera()
        {
            _RecentTimeIdx++;
            if (_RecentTimeIdx >= _VirWinCnt)
            {
                _RecentTimeIdx = 0;
            }

            // Copies column by column. Image2DArr must have no more columns than the camera window
            // width, and each column must be no longer than its height, or Array.Copy throws.
            for (int c = 0; c < _Camera.Image2DArr.Length; c++)
            {
                Array.Copy(_Camera.Image2DArr[c], _DataHistory[_RecentTimeIdx][c], _Camera.Image2DArr[c].Length);
            }

            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].SetDataTDI(_DataHistory, _RecentTimeIdx);
            }
        }
        #endregion
        #region Event Handlers
        private void _Camera_DataReceivedFromCamera(object sender, EventArgs e)
        {
            OnDataReceivedFromCamera();
        }


        /// <summary>
        /// Resizes the ring to the new camera window; the sub-windows resize themselves through
        /// their own handlers.
        /// </summary>
        private void _Camera_CameraWindowChanged(object sender, EventArgs e)
        {
            InitializeDataHistory();
        }
        #endregion
    }
}
