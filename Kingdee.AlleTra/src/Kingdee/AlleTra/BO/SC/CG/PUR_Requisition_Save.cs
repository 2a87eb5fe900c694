/*
 * Wraps purchase-requisition header data for a save request: the single form holds one
 * PUR_Requisition_Save_FBillHead built in its constructor, and the batch form holds an
 * ObservableCollection of them that starts empty, so Model is non-null after construction.
 */
namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_Requisition_Save :	Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public PUR_Requisition_Save_FBillHead Model { get; set; }
        
        public PUR_Requisition_Save()
        {
            Model	=	new PUR_Requisition_Save_FBillHead();
        }
    }
    
    public class PUR_Requisition_BatchSave :	Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public	System.Collections.ObjectModel.ObservableCollection	<PUR_Requisition_Save_FBillHead>	 Model { get; set; }
        
        public PUR_Requisition_BatchSave()
        {
            Model	=	new	System.Collections.ObjectModel.ObservableCollection	<PUR_Requisition_Save_FBillHead>();
        }
    }
}
