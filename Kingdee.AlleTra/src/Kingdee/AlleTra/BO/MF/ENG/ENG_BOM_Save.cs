/*
 * Declares two empty save request types, batch and single, that take every member from
 * StdHeaderFormSave.
 */
namespace Kingdee.AlleTra.BO.MF.ENG
{
    public class ENG_BOM_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public ENG_BOM_BatchSave()
        {
        }
    }
    public class ENG_BOM_Save : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public ENG_BOM_Save()
        {
        }
    }
}
