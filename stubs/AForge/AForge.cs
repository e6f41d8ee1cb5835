// Stands in for AForge.Video and AForge.Video.DirectShow (webcam capture through DirectShow), a device: a plain
// stand-in. DirectShow exists only on Windows, so the device list is always empty and the forms take their own
// "no camera" path; a capture started anyway stops at once with no frame.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        internal NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        /// <summary>The DirectShow video input device category.</summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        internal FilterInfo(string name, string monikerString) { Name = name; MonikerString = monikerString; }
        public string Name { get; }
        public string MonikerString { get; }
    }

    /// <summary>The devices of a DirectShow category: none here, as there is no DirectShow.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category) { }
    }

    /// <summary>A capture of the device named by the moniker: with no DirectShow device behind it, a start ends at once,
    /// so it never runs and raises no frame.</summary>
    public class VideoCaptureDevice
    {
        public VideoCaptureDevice(string deviceMoniker) { }
        public event AForge.Video.NewFrameEventHandler NewFrame;
        public bool IsRunning { get { return false; } }
        public void Start() { }
        public void SignalToStop() { }
    }
}
