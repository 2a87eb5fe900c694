/*
 * Builds the shared bottom panel of OK, Apply and Cancel buttons for the edit dialogs derived from
 * it. OK sets DialogResult.OK only when IsValidInput, which derived dialogs override, returns
 * true. Cancel sets DialogResult.Cancel and closes the form.
 */
using System.Windows.Forms;
using cyraRo.Res;

namespace cyraRo.UI
{
    /// <summary>
    /// The base of the edit dialogs: a bottom panel with OK, Cancel and Apply buttons (the
    /// dialogs' designers place them), OK checking the input before it saves.
    /// </summary>
    public class FormDialog : FormBase
    {
        protected Button btnOK;
        protected Button btnCancel;
        protected Button btnApply;
        protected Panel pnl_bottom;

        public DataActionEnum DataAction { get; set; }

        public FormDialog()
        {
            pnl_bottom = new Panel { Dock = DockStyle.Bottom, Height = 43 };
            btnOK = new Button { Text = "确定(&O)", Size = new System.Drawing.Size(90, 23) };
            btnApply = new Button { Text = "应用(&A)", Size = new System.Drawing.Size(90, 23) };
            btnCancel = new Button { Text = "取消(&C)", Size = new System.Drawing.Size(90, 23), DialogResult = DialogResult.Cancel };
            pnl_bottom.Controls.Add(btnOK);
            pnl_bottom.Controls.Add(btnApply);
            pnl_bottom.Controls.Add(btnCancel);
            Controls.Add(pnl_bottom);
            btnOK.Click += (sender, e) => DoOkClick();
            btnCancel.Click += (sender, e) => DoCancelClick();
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Centers on Owner when one is set, otherwise on the screen. The CenterParent start
        /// position set in the constructor only acts when the form is first shown, so this is for
        /// later re-centering.
        /// </summary>
        protected void SetFormCenter()
        {
            if (Owner != null)
                CenterToParent();
            else
                CenterToScreen();
        }

        protected virtual bool IsValidInput()
        {
            return true;
        }

        protected virtual void DoOkClick()
        {
            // When validation fails, DialogResult keeps its old value, so a modal dialog stays
            // open for the user to correct the input; setting OK is what closes it.
            if (IsValidInput())
                DialogResult = DialogResult.OK;
        }

        protected virtual void DoCancelClick()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
