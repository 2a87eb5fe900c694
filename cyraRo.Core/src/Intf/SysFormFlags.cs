/*
 * Keeps a true/false flag for each system id in a dictionary; reading an unknown id stores and
 * returns false, and writing adds a new entry or overwrites the old one.
 */
using System.Collections.Generic;

namespace cyraRo.Intf
{
    public class SysFormFlags
    {

        private Dictionary<string, bool> sysFormFlags = new Dictionary<string, bool>();

        public bool Remove(string sysId)
        {
            // Returns false when the id has no entry, for example one that was never read or
            // written.
            return sysFormFlags.Remove(sysId);
        }
        public bool this[string sysId]
        {
            get
            {
                if (sysFormFlags.ContainsKey(sysId))
                    return sysFormFlags[sysId];
                else
                {
                    sysFormFlags.Add(sysId, false);
                    return false;
                }
            }
            set
            {
                if (!sysFormFlags.ContainsKey(sysId))
                    sysFormFlags.Add(sysId, value);
                else
                    sysFormFlags[sysId] = value;
            }
        }
        private string testName;
        public string this[int sysId]
        {
            get
            {
                return testName;
            }
            set
            {
                testName = value;
            }
        }
    }
}
