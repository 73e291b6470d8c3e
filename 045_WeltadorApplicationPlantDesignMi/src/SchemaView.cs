/*
 * Shows a schema as a tree and the details of the selected node in a panel beside the tree. The
 * root node shows the schema's name and version and holds three branches. Each leaf carries its
 * schema object in Tag. Selecting a node puts the matching one of three detail controls into the
 * panel, after loading it with that object. Selecting a node or clicking the view raises
 * HelpKeyWordSetter with "ViewSchema". Set Translator before Initialize if the branch titles
 * should be translated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// View of the loaded AI schema: a tree of its business objects, relations and enumerators on the
    /// left, and the detail panel of the selected node (044's schema detail controls) on the right.
    /// </summary>
    public class SchemaView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Handlers receive the sender and a help key word; this view only ever passes
        /// "ViewSchema".
        /// </summary>
        public delegate void ActiveHelpHandler(object sender, string name);
        public event ActiveHelpHandler HelpKeyWordSetter;

        private System.Windows.Forms.TreeView treeViewSchema;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel detailPanel;
        /// <summary>
        /// The three detail controls are created once and reused. At most one of them sits in
        /// detailPanel at a time, reloaded for each selection.
        /// </summary>
        private BusinessObjectSchemaDetail businessObjectDetail;
        private BusinessObjectRelationSchemaDetail relationDetail;
        private EnumeratorSchemaDetail enumeratorDetail;
        private LocalizeEngine translator;
        private JobDriver jobDriver;

        public SchemaView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.treeViewSchema = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.detailPanel = new System.Windows.Forms.Panel();
            this.businessObjectDetail = new BusinessObjectSchemaDetail();
            this.relationDetail = new BusinessObjectRelationSchemaDetail();
            this.enumeratorDetail = new EnumeratorSchemaDetail();
            this.SuspendLayout();
            this.treeViewSchema.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewSchema.HideSelection = false;
            this.treeViewSchema.Name = "treeViewSchema";
            this.treeViewSchema.Width = 220;
            this.treeViewSchema.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSchema_AfterSelect);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Name = "splitter1";
            this.detailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailPanel.Name = "detailPanel";
            this.businessObjectDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relationDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enumeratorDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(this.detailPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeViewSchema);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SchemaView";
            this.Size = new System.Drawing.Size(592, 344);
            this.Click += new System.EventHandler(this.SchemaView_Click);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the tree from the schema: one branch each for business objects, relations and enumerators.
        /// </summary>
        public void Initialize(AISchema schema)
        {
            treeViewSchema.BeginUpdate();
            // Clearing lets Initialize be called again for another schema. BeginUpdate and
            // EndUpdate hold off redrawing while the nodes are added.
            treeViewSchema.Nodes.Clear();
            TreeNode root = treeViewSchema.Nodes.Add(schema.Name + " " + schema.Version);
            TreeNode objects = root.Nodes.Add(Term("SchemaView.BusinessObjects", "Business objects"));
            foreach (AIBusinessObject businessObject in schema.BusinessObjects)
            {
                // The object in Tag is what treeViewSchema_AfterSelect dispatches on. The root and
                // branch nodes have no Tag, so selecting them leaves the panel empty.
                objects.Nodes.Add(new TreeNode(businessObject.Name) { Tag = businessObject });
            }
            TreeNode relations = root.Nodes.Add(Term("SchemaView.Relations", "Relations"));
            foreach (AIBusinessObjectRelation relation in schema.BusinessObjectRelations)
            {
                relations.Nodes.Add(new TreeNode(relation.Name) { Tag = relation });
            }
            TreeNode enumerators = root.Nodes.Add(Term("SchemaView.Enumerators", "Enumerators"));
            foreach (AIEnumerator enumerator in schema.Enumerators)
            {
                enumerators.Nodes.Add(new TreeNode(enumerator.Name) { Tag = enumerator });
            }
            // Only the root is expanded, so the three branch titles show while their items stay
            // collapsed.
            root.Expand();
            treeViewSchema.EndUpdate();
        }

        /// <summary>
        /// Looks terms up with GetTermValue. The fallback is used when no translator is set or the
        /// term is null or empty.
        /// </summary>
        private string Term(string key, string fallback)
        {
            string text = translator != null ? translator.GetTermValue(key) : null;
            return string.IsNullOrEmpty(text) ? fallback : text;
        }

        private void treeViewSchema_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Raised before the panel changes, on every selection, branch nodes included.
            OnActiveHelpChange("ViewSchema");
            // Clearing removes the controls without disposing them, so the same detail instances
            // can be added again later.
            detailPanel.Controls.Clear();
            // A relation is a business object too, so it is tested first.
            if (e.Node.Tag is AIBusinessObjectRelation)
            {
                relationDetail.Initialize((AIBusinessObjectRelation)e.Node.Tag);
                detailPanel.Controls.Add(relationDetail);
            }
            else if (e.Node.Tag is AIBusinessObject)
            {
                businessObjectDetail.Initialize((AIBusinessObject)e.Node.Tag);
                detailPanel.Controls.Add(businessObjectDetail);
            }
            else if (e.Node.Tag is AIEnumerator)
            {
                enumeratorDetail.Initialize((AIEnumerator)e.Node.Tag);
                detailPanel.Controls.Add(enumeratorDetail);
            }
        }

        private void SchemaView_Click(object sender, EventArgs e)
        {
            OnActiveHelpChange("ViewSchema");
        }

        private void OnActiveHelpChange(string name)
        {
            if (HelpKeyWordSetter != null)
            {
                HelpKeyWordSetter(this, name);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalizeEngine Translator
        {
            get { return translator; }
            set
            {
                // The value must not be null. It is passed on to the three detail controls so that
                // they are translated too. Branch titles already built by Initialize keep their
                // text until Initialize runs again.
                translator = value;
                translator.TranslateForm("SchemaView", this);
                businessObjectDetail.Translator = translator;
                relationDetail.Translator = translator;
                enumeratorDetail.Translator = translator;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public JobDriver JobDriver
        {
            get { return jobDriver; }
            set { jobDriver = value; }
        }
    }
}
