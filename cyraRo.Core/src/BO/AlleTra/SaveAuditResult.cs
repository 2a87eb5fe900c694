/*
 * Wraps a ResultClass, created in the constructor so Result starts non-null.
 */
namespace cyraRo.BO.AlleTra
{
    /// <summary>
    /// 请求后返回的结果
    /// </summary>
    public class SaveAuditResult
    {
        public ResultClass Result { set; get; }

        public SaveAuditResult()
        {
            Result = new ResultClass();
        }
    }
}
