using System.Windows.Forms;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    internal partial class ElredorDataPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// This method serves as the visual designer of the ElredorDataPanel. User added code should be put in this method as of the VS designer
        /// user control design strategy.
        /// </summary>
        private void InitializeComponent()
        {
            //Creator for action panel
            actionsPanel = new ElredorDataActionsControl(this);
            //Creator for navigation panel
            navigationPanel = new ElredorDataNavigationControl(this);
            
            this.SuspendLayout();

            // 
            // navigationPanel
            //      
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Dock = DockStyle.Bottom;
            this.navigationPanel.Size = new Size(160, 18);

            // 
            // actionsPanel
            // 
            this.actionsPanel.Name = "actionsPanel";
            this.actionsPanel.Dock = DockStyle.Top;
            this.actionsPanel.Size = new Size(160, 18);

            // 
            // ElredorDataPanel
            // 
            this.Controls.Add(actionsPanel);
            this.Controls.Add(navigationPanel);
            this.Name = "ElredorDataPanel";
            this.Location = new Point(0, 0);
            this.Size = new Size(160, 184);
 
            this.ResumeLayout();
        }
    }
}
