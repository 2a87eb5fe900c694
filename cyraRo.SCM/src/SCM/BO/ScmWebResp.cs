/*
 * Reply shape read by K3ToScm: an outer ret and msg, plus a nested data block whose code and msg
 * decide success. The constructors create the nested objects so they are non-null before
 * deserialization fills them.
 */
using System;
using System.Collections.Generic;

namespace cyraRo.SCM.BO
{
    public class ScmWebResp
    {
        public ScmWebResp()
        {
            data = new ScmWebRespData();
        }
        public int ret { get; set; }
        public string msg { get; set; }
        public ScmWebRespData data;

       
    }
    public class ScmWebRespData
    {
        public ScmWebRespData()
        {
            data = new List<Object>();
        }
        public int code { get; set; }
        public string msg { get; set; }
        public List<Object> data { get; set; }
    }
}
