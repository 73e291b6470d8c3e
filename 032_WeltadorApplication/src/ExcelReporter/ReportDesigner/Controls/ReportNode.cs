/*
 * Shows one XlrTemplate as a node in the report tree, using image index 2 whether or not it is
 * selected. The constructor that takes a template also sets the node's text from that template's
 * Description.
 */
using System.Windows.Forms;

using Weltador.Application.Br.Server.BrClientReportExecutionHandler;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    class ReportNode : TreeNode
    {
        private XlrTemplate template;
        public XlrTemplate Template
        {
            get
            {
                return template;
            }
            set
            {
                template = value;
            }
        }

        public ReportNode()
        {
            this.ImageIndex = 2;
            this.SelectedImageIndex = 2;
        }

        public ReportNode(XlrTemplate template)
        {
            this.ImageIndex = 2;
            this.SelectedImageIndex = 2;
            this.template = template;
            // Reading Description dereferences the argument, so passing a null template throws
            // here.
            this.Text = template.Description;
        }

    }
}
