/*
 * Lists the operation names; the save plugin below passes BatchSave to the HTTP client's Execute
 * call to choose the operation.
 */
namespace Kingdee.AlleTra.BO.pub
{
    public enum AlleTraActionEnum
    {
        Allocate,
        Audit,
        BatchSave,
        Delete,
        Draft,
        ExecuteBillQuery,
        ExcuteOperation,
        GroupSave,
        Push,
        Save,
        Submit,
        UnAudit,
        ValidateUser,
        View
    }
}
