/*
 * In-memory table node holding rows as string-keyed dictionaries, a name, the SQL that produced it
 * and an optional child node. Nested tables therefore form a chain that ToString prints from top
 * to bottom.
 */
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

        /// <summary>
        /// Example: table "A" with sql "s", one row {id:"1"} and no child gives "\ntable:A sql:s
        /// hasChild:false\n1". A child's text follows through its own ToString, so nested tables
        /// print recursively.
        /// </summary>
        public override string ToString()
        {
            string hasChild = _child_data == null ? "false" : "true";
            string strInfo = "\ntable:" + table_name + " sql:" + table_sql + " hasChild:" + hasChild;
            StringBuilder sbText = new StringBuilder();
            sbText.Append(strInfo);
            foreach (IDictionary<string, string> map in master_data)
            {
                foreach (KeyValuePair<string, string> item in map)
                {
                    sbText.Append("\n");
                    sbText.Append(item.Value);
                }
            }
            if (_child_data != null) sbText.Append(_child_data);
            return sbText.ToString();
        }
    }
}
