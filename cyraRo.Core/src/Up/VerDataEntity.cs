using System;
using System.Collections.Generic;

namespace cyraRo.Up
{
    /// <summary>
    /// 版本数据：主程序包及各插件文件
    /// </summary>
    public class VerDataEntity
    {
        public ZipVerEntity zip { get; set; } = new ZipVerEntity();
        public List<DllVerEntity> dll { get; set; } = new List<DllVerEntity>();
        public string log { get; set; }
    }

    /// <summary>
    /// 主程序包版本
    /// </summary>
    public class ZipVerEntity : ICloneable
    {
        public string bb { get; set; }
        public string dt { get; set; }

        public object Clone() => MemberwiseClone();
    }

    /// <summary>
    /// 插件文件：目录、下载地址、文件名
    /// </summary>
    public class DllVerEntity : ICloneable
    {
        public string mulu { get; set; }
        public string url { get; set; }
        public string filename { get; set; }

        public object Clone() => MemberwiseClone();
    }
}
