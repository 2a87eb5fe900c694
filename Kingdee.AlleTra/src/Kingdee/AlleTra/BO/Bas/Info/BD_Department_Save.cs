/*
 * Wraps department header data for a save request: the single form holds one
 * BD_Department_Save_FBillHead built in its constructor, and the batch form holds an
 * ObservableCollection of them that starts empty, so Model is non-null after construction.
 */
namespace Kingdee.AlleTra.BO.Bas.Info
{
    public class BD_Department_Save :	Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public BD_Department_Save_FBillHead Model { get; set; }
        
        public BD_Department_Save()
        {
            Model	=	new BD_Department_Save_FBillHead();
        }
    }
    
    public class BD_Department_BatchSave :	Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public	System.Collections.ObjectModel.ObservableCollection	<BD_Department_Save_FBillHead>	 Model { get; set; }
        
        public BD_Department_BatchSave()
        {
            Model	=	new	System.Collections.ObjectModel.ObservableCollection	<BD_Department_Save_FBillHead>();
        }
    }
}
