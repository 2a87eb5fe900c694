/*
 * Tracks interface processes as id-and-Process pairs. CheckIntfProcess looks one up by id, returns
 * early when there is no entry or no process, and otherwise reads HasExited.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace cyraRo
{
    public class InterfaceProcess
    {
        public string IntfId;
        public Process IntfProcess;
    }
    public class TestInterfaceProcess
    {
        private List<InterfaceProcess> IntfProcessList = new List<InterfaceProcess>();
        public void CheckIntfProcess(string intfId)
        {
            // With duplicate ids, only the first matching entry is checked.
            var item = IntfProcessList.FirstOrDefault(r => r.IntfId == intfId);
            if (item == null)
            {
                return;
            }
            if (item.IntfProcess == null)
            {
                return;
            }

            if (item.IntfProcess.HasExited)
            {
            }
        }
    }
}
