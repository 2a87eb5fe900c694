/*
 * Wraps receive-bill header data for a save request: the single form holds one
 * PUR_ReceiveBill_Save_FBillHead built in its constructor, and the batch form holds an
 * ObservableCollection of them that starts empty, so Model is non-null after construction.
 */
namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_ReceiveBill_Save :	Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public PUR_ReceiveBill_Save_FBillHead Model { get; set; }
        
        public PUR_ReceiveBill_Save()
        {
            Model	=	new PUR_ReceiveBill_Save_FBillHead();
        }
    }
    
    public class PUR_ReceiveBill_BatchSave :	Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public	System.Collections.ObjectModel.ObservableCollection	<PUR_ReceiveBill_Save_FBillHead>	 Model { get; set; }
        
        public PUR_ReceiveBill_BatchSave()
        {
            Model	=	new	System.Collections.ObjectModel.ObservableCollection	<PUR_ReceiveBill_Save_FBillHead>();
        }
    }
}
