using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace cyraRo.DB
{
    internal class AxTable
    {
        public ObservableCollection<IDictionary<string, string>> master_data =
           new ObservableCollection<IDictionary<string, string>>();

        private AxTable _child_data;
        public string table_name { get; set; }
        public string table_sql { get; set; }

        public AxTable child_data { get { return _child_data; } set { _child_data = value; } }

        public override string ToString()
        {
            string s2 = _child_data == null ? "false" : "true";
            string s1 = "\ntable:" + table_name + " sql:" + table_sql + " hasChild:" + s2;
            StringBuilder sbd = new StringBuilder();
            sbd.Append(s1);
            foreach (IDictionary<string, string> map in master_data)
            {
                foreach (KeyValuePair<string, string> item in map)
                {
                    sbd.Append("\n");
                    sbd.Append(item.Value);
                }
            }
            if (_child_data != null) sbd.Append(_child_data);
            return sbd.ToString();
        }
    }
}
