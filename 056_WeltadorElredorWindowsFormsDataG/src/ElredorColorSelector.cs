/*
 * Hosts a color control inside a themed dialog and relays its events. Each color selection is
 * re-raised as this form's ColorSelected, a confirmation closes the dialog with OK when it is
 * shown modally, and the Clear button asks the control to clear. The sizes set after
 * InitializeComponent replace the designer's size limits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorColorSelector : ThemeManager.FormCS
    {
        #region Events

        public event ColorSelectedEventHandler ColorSelected;

        #endregion

        #region Constructors
        public ElredorColorSelector()
        {
            InitializeComponent();
            InitFirstTime();
        }

        #endregion

        #region Private Methods

        private void InitFirstTime()
        {
            // When DesignMode is true, the designer's sizes and limits are left as they are.
            if (this.DesignMode == true)
                return;

            GridLBsWidthSize = 670;
            WidthNoResize = 670;
            MaximumSize = new Size(3000, 1000);
            MinimumSize = new Size(894, 250);
            Width = ScaleWidth(679);
            Height = ScaleHeight(340);

        }

        private void elredorCancelButton_Click(object sender, EventArgs e)
        {
            elredorColorControl.ClickClear();
        }
        #endregion

        private void ElredorColorSelector_SizeChanged(object sender, EventArgs e)
        {

        }

        private void elredorColorControl_ColorSelected(object sender, ColorSelectedEventArgs e)
        {
            // The event is re-raised with this form as the sender, and nothing happens when no one
            // is subscribed.
            ColorSelected?.Invoke(this, e);
        }

        private void elredorColorControl_ColorConfirmed(object sender, ColorSelectedEventArgs e)
        {
            
            // Only a modal dialog closes here; a modeless one stays open after a confirmation.
            if(this.Modal)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            
        }
    }
}
