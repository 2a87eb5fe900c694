/*
 * Plain data classes for interface results: a component download entry, and a version response
 * carrying a code, a message and a nested VerDataEntity. Each constructor fills defaults so new
 * objects start without null strings or null data, and Clone gives a copy that does not share the
 * nested data object.
 */
using System;
using System.ComponentModel;

namespace cyraRo.Up
{
    /// <summary>
    /// 组件下载URL（接口返回结果）
    /// </summary>
    public class DllUrlEntity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged = (b, o) => { };
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            { this.PropertyChanged(this, new PropertyChangedEventArgs(info)); }
        }
        /// <summary>
        /// （固定值1）
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 包名
        /// </summary>
        public string filename { get; set; }
        /// <summary>
        /// 上传日期
        /// </summary>
        public long uploadDate { get; set; }

        /// <summary>
        /// A new entry has type 1, empty url and filename, and uploadDate left at 0.
        /// </summary>
        public DllUrlEntity()
        {
            this.type = 1;
            this.url = string.Empty;
            this.filename = string.Empty;
        }
    }

    /// <summary>
    /// 版本信息（接口返回结果）
    /// </summary>
    public class VersionEntity : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged = (b, o) => { };
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            { this.PropertyChanged(this, new PropertyChangedEventArgs(info)); }
        }

        /// <summary>
        /// 错误码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 错误消息体
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 每个tenant对应对象
        /// </summary>
        public VerDataEntity data { get; set; }

        /// <summary>
        /// data starts non-null, so reading it right after construction needs no null check.
        /// </summary>
        public VersionEntity()
        {
            data = new VerDataEntity();
        }

        public object Clone()
        {
            // MemberwiseClone copies every field by reference, including the PropertyChanged
            // delegate, so existing subscribers also receive the clone's notifications.
            VersionEntity clone = (VersionEntity)this.MemberwiseClone();
            // The clone gets a fresh, empty VerDataEntity rather than the original's contents, so
            // changes to one object's data never reach the other.
            clone.data = new VerDataEntity();
            return clone;
        }
    }
}
