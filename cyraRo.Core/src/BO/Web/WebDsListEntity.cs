/*
 * Response whose data field holds data set entries in an observable collection, created empty, so
 * it starts non-null.
 */
using System.Collections.ObjectModel;

namespace cyraRo.BO.Web
{
    /// <summary>
    /// 数据集列表
    /// </summary>
    public class WebDsListEntity : WebRespBaseEntity
    {
        /// <summary>
        /// 数据集列表
        /// </summary>
        public ObservableCollection<WebDsDataEntity> data = new ObservableCollection<WebDsDataEntity>();
        public WebDsListEntity()
        {

        }
    }
}
