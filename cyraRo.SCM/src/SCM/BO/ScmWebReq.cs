/*
 * Holds a JSON payload string along with a list of extra string values.
 */
using System.Collections.Generic;

namespace cyraRo.SCM.BO
{
    public class ScmWebReq
    {
       
       public List<string> ExtraData { get; set; }
       public string JsonData { get; set; }
    }
}
