/*
 * Holds one process's details for display, with icons taken from its executable path and a CPU
 * figure derived from the change in processor time between updates. A newer snapshot is merged
 * into an existing instance through Update, which copies the fields, re-reads icons only when the
 * path changes, and raises PropertyChanged for just two properties. The path setter owns both
 * bitmaps and disposes the old ones before replacing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.IO;
using System.Management;
using System.ServiceProcess;

using TaskScheduler;

using LumenWorks.Framework.IO.Csv;

using Common;

namespace Data {
    public class ProcessInfo : BaseObject, INotifyPropertyChanged {
        private string _path;
        private Bitmap _image;
        private Bitmap _bigImage;

        public ProcessInfoTypeEnum InfoType { get; set; }
        public string ProcessName { get; set; }
        public ulong Memory { get; set; }
        public string Description { get; set; }
        public string StartTime { get; set; }
        public string Path {
            get {
                return this._path;
            }

            set {
                // Empty or unchanged paths skip icon loading, so the constructor's empty path
                // leaves both images null, and clearing the path later keeps the current images.
                if (value != this._path && !String.IsNullOrEmpty(value)) {
                    // The images of the previous path are released, along with the icons and the
                    // full-size bitmap that the small image is scaled from.
                    if (this._image != null) this._image.Dispose();
                    if (this._bigImage != null) this._bigImage.Dispose();
                    try {
                        // If extraction fails, a blank bitmap of the same size takes its place, so
                        // the field never keeps pointing at the bitmap disposed above.
                        using (Icon icon = Icon.ExtractAssociatedIcon(value))
                        using (Bitmap bitmap = icon.ToBitmap())
                            this._image = new Bitmap(bitmap, 16, 16);
                    }
                    catch {
                        this._image = new Bitmap(16, 16);
                    }
                    try {
                        using (Icon icon = Icon.ExtractAssociatedIcon(value))
                            this._bigImage = icon.ToBitmap();
                    }
                    catch {
                        this._bigImage = new Bitmap(32, 32);
                    }
                }
                this._path = value;
            }
        }
        public int ProcessId { get; set; }
        public string Company { get; set; }
        public int Priority { get; set; }

        public int Handles { get; set; }
        public int Threads { get; set; }
        public TimeSpan TotalProcessorTime {
            get {
                return this._totalProcessorTime;
            }
            set {
                // While the stored time is still zero, the previous time is set to the incoming
                // value, so the first reading yields a zero difference; after that the previous
                // time holds the value from the prior assignment.
                this._prevTotalProcessorTime = (this._totalProcessorTime.TotalMilliseconds == 0 ? value : this._totalProcessorTime);
                this._totalProcessorTime = value;
            }
        }
        public ulong VirtualMemory { get; set; }

        public int CpuPercent { get; set; }

        public Bitmap Image {
            get {
                return this._image;
            }
        }

        public Bitmap BigImage {
            get {
                return this._bigImage;
            }
        }

        public string FormattedMemory {
            get {
                return SizeHelper.GetSize(this.Memory);
            }
        }
        public string FormattedVirtualMemory {
            get {
                return SizeHelper.GetSize(this.VirtualMemory);
            }
        }
        public string FormattedTotalProcessorTime {
            get {
                // Hours come from the truncated total rather than the Hours component, so a span
                // of 1 day, 2 h, 5 min, 7 s prints as 26:05:07.
                return String.Format("{0:00}:{1:00}:{2:00}", (int)this._totalProcessorTime.TotalHours, this._totalProcessorTime.Minutes, this._totalProcessorTime.Seconds);
            }
        }

        private TimeSpan _totalProcessorTime { get; set; }
        private TimeSpan _prevTotalProcessorTime { get; set; }

        public ProcessInfo() {
            this.ProcessName = "";
            this.Description = "";
            this.StartTime = "";
            this.Path = "";
            this.Company = "";
        }

        /// <summary>
        /// Copies a newer snapshot of the same process into this instance; only FormattedMemory and
        /// CpuPercent raise change notifications, so other changed fields update silently.
        /// </summary>
        public void Update(ProcessInfo processInfo) {
            this.InfoType = processInfo.InfoType;
            this.ProcessName = processInfo.ProcessName;
            ulong tmpMemory = this.Memory;
            this.Memory = processInfo.Memory;
            if (this.Memory != tmpMemory) this.NotifyPropertyChanged("FormattedMemory");
            this.Description = processInfo.Description;
            this.StartTime = processInfo.StartTime;
            this.Path = processInfo.Path;
            this.Company = processInfo.Company;
            this.Priority = processInfo.Priority;
            this.Handles = processInfo.Handles;
            this.Threads = processInfo.Threads;
            // Must be assigned before CpuPercent is computed below, because that setter moves the
            // old value into the previous time.
            this.TotalProcessorTime = processInfo.TotalProcessorTime;
            this.VirtualMemory = processInfo.VirtualMemory;
            int tmpCpuPercent = this.CpuPercent;
            // The cast applies to the milliseconds before the integer division, so a difference of
            // 250 ms gives 2 and anything under 100 ms gives 0.
            this.CpuPercent = (int)(this._totalProcessorTime - this._prevTotalProcessorTime).TotalMilliseconds / 100;
            if (this.CpuPercent != tmpCpuPercent) this.NotifyPropertyChanged("CpuPercent");
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String name) {
            // Does nothing when no handler is attached.
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
