using System;
using System.Windows.Forms;

namespace cyraRo.UI
{
    /// <summary>
    /// The base of the program's windows: loading runs DoFormLoadBefore, then (when it allows)
    /// LoadUI, LoadDataBefore and LoadData, before the Load event reaches other handlers.
    /// </summary>
    public class FormBase : Form
    {
        protected ErrorProvider error;

        public FormBase()
        {
            error = new ErrorProvider();
            error.ContainerControl = this;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode && DoFormLoadBefore())
            {
                LoadUI();
                LoadDataBefore();
                LoadData();
            }
            base.OnLoad(e);
        }

        protected virtual bool DoFormLoadBefore()
        {
            return true;
        }

        protected virtual void LoadUI()
        {
        }

        protected virtual void LoadDataBefore()
        {
        }

        protected virtual void LoadData()
        {
        }
    }
}
