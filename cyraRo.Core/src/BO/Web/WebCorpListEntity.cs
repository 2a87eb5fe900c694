/*
 * Response whose data field holds corp entries in an observable collection, created empty.
 */
using System.Collections.ObjectModel;

namespace cyraRo.BO.Web
{
    public class WebCorpListEntity : WebRespBaseEntity
    {
        public ObservableCollection<WebCorpDataEntity> data = new ObservableCollection<WebCorpDataEntity>();
        public WebCorpListEntity()
        {

        }
    }
}
