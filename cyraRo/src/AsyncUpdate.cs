using System.Threading.Tasks;
using cyraRo.Intf.Web;
using cyraRo.Up;

namespace cyraRo
{
    /// <summary>
    /// The update check of UpgradeMgr, run off the UI thread; vEntity holds the cloud's version
    /// data when it is newer than version.json.
    /// </summary>
    public static class AsyncUpdate
    {
        public static VersionEntity vEntity;

        public static Task<bool> CheckUpdateAsync()
        {
            return Task.Run(() => new UpgradeMgr().HasNewVersion(out vEntity));
        }
    }

    public partial class UpgradeMgr
    {
        public bool HasNewVersion(out VersionEntity verEntity)
        {
            verEntity = verWeb = JsonToVersion(AxWeb.GetVersionJson());
            return verWeb != null && NeedUpdate();
        }
    }
}
