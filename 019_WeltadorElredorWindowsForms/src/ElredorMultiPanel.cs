/*
 * ElredorMultiPanel is a panel that holds MultiPanelPage children and shows only the one held in
 * SelectedPanel, hiding the rest. Every change of children or selection goes through ShowPanel.
 * MultiPanelPage hides its layout properties from the designer because the owner sets them. At
 * design time, MultiPanelDesigner builds context verbs to add a page, pick a page or pick none,
 * and runs each change in a designer transaction. MultiPanelPageDesigner limits where a page can
 * be dropped, forwards those verbs from the parent's designer and labels each page with its name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Weltador.Elredor.Windows.Forms
{	
    [Designer(typeof(MultiPanelDesigner))]
    public class ElredorMultiPanel:Panel
	{
		private MultiPanelPage selectedPanel;

      public ElredorMultiPanel()
      {
         // ControlAdded rejects any child that is not a page. ControlRemoved clears the selection
         // when the removed page was the selected one, then lays the pages out again.
         ControlAdded += new ControlEventHandler(MultiPanel_ControlAdded);
         ControlRemoved += new ControlEventHandler(MultiPanel_ControlRemoved);
         selectedPanel = null;
      }

      /// <summary>
      /// Each page is undocked before being moved to Left -20000, because a page still docked Fill
      /// would keep its docked bounds. Only the page passed in is then docked Fill at Left 0, made
      /// visible and brought to the front.
      /// </summary>
      private void ShowPanel(MultiPanelPage panelToShow)
      {
         foreach (MultiPanelPage page in this.Pages)
         {
            page.Dock = DockStyle.None;
            page.Visible = false;
            page.SendToBack();
            page.Left = -20000;
         }

         // A null page means no page is shown; every page stays hidden and off to the left.
         if (panelToShow != null)
         {
            panelToShow.Dock = DockStyle.Fill;
            panelToShow.Left = 0;
            panelToShow.Visible = true;
            panelToShow.BringToFront();
         }
         else
         {
            this.BringToFront();
         }
      }

      public MultiPanelPage SelectedPanel
      {
         get
         {
            return selectedPanel;
         }
         set
         {
            // Null is accepted and means no page. A page that is not in this panel's Controls
            // throws ArgumentException before selectedPanel is touched, so the current selection
            // stays.
            if (value != null && Pages.IndexOf(value) == -1)
               throw new ArgumentException("Panel not found in MultiPanel collection");

            selectedPanel = value;

            // ShowPanel runs even when the same page is assigned again, and host1_LoadComplete
            // depends on that to refresh the layout.
            ShowPanel(selectedPanel);
         }
      }

      /// <summary>
      /// Pages returns the Controls collection itself, so adding or removing a page fires the
      /// ControlAdded and ControlRemoved checks in this class.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         DefaultValue(null)
      ]
      public Control.ControlCollection Pages
      {
          get
          {
              return Controls;
          }
      }
      private void MultiPanel_ControlAdded(Object sender, ControlEventArgs e)
      {
         // The type is compared exactly, so a class derived from MultiPanelPage is rejected as
         // well.
         if (e.Control.GetType() != typeof(MultiPanelPage))
            throw new ArgumentException("Only MultiPanelPage can be added to MultiPane");
      }
      private void MultiPanel_ControlRemoved(Object sender, ControlEventArgs e)
      {
         // The removed control is compared with the selection by reference; removing any other
         // page keeps the current selection.
         if (e.Control as MultiPanelPage == selectedPanel)
            selectedPanel = null;
         ShowPanel(selectedPanel);
      }
   }

   /// <summary>
   /// A page shows only when its ElredorMultiPanel selects it. Layout properties are hidden from the
   /// designer and from serialization because the owning panel controls them.
   /// </summary>
   [ToolboxItem(false),
   DesignTimeVisible(false),
   Designer(typeof(MultiPanelPageDesigner)),
   DefaultEvent("Click")]
   public class MultiPanelPage : Panel
   {
      private bool childrenMirrored;

      /// <summary>
      /// A new page starts docked Fill, hidden and out of the tab order, and only becomes visible
      /// once its owner selects it.
      /// </summary>
      public MultiPanelPage()
      {
         Dock = DockStyle.Fill;
          Visible = false;
          TabStop = false;
      }


      /// <summary>
      /// Location, Size, Anchor, Dock, TabStop and Visible only pass through to the base class.
      /// They are redeclared to carry attributes that hide them from the property grid, from
      /// IntelliSense and from serialized designer code.
      /// </summary>
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new Point Location
      {
         get
         {
            return base.Location;
         }
         set
         {
            base.Location = value;
         }
      }

      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new Size Size
      {
         get
         {
            return base.Size;
         }
         set
         {
            base.Size = value;
         }
      }

      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override AnchorStyles Anchor
      {
         get
         {
            return base.Anchor;
         }
         set
         {
            base.Anchor = value;
         }
      }

      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override DockStyle Dock
      {
         get
         {
            return base.Dock;
         }
         set
         {
            base.Dock = value;
         }
      }

      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new bool TabStop
      {
         get
         {
            return base.TabStop;
         }
         set
         {
            base.TabStop = value;
         }
      }

      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new bool Visible
      {
         get
         {
            return base.Visible;
         }
         set
         {
            base.Visible = value;
         }
      }
      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);

         if(RightToLeft == RightToLeft.Yes && !childrenMirrored)
         {
            // With right-to-left layout, each child is mirrored across the page's width.
            // Example: page width 300, child Left 10 and Width 50 becomes Left 240. This runs
            // only on the first handle creation with right-to-left layout.
            childrenMirrored = true;
            for(int count = Controls.Count, index = 0; index < count; index++)
            {
               Controls[index].Left = Width - (Controls[index].Left + Controls[index].Width);
            }
         }
      }
   }

   internal class MultiPanelPageDesigner : System.Windows.Forms.Design.ParentControlDesigner
   {
      
      /// <summary>
      /// A page can only be dropped onto a parent whose designer is MultiPanelDesigner.
      /// </summary>
      public override bool CanBeParentedTo(System.ComponentModel.Design.IDesigner parentDesigner)
      {
         return parentDesigner is MultiPanelDesigner;
      }

      /// <summary>
      /// The page's verbs are taken from the owning panel's designer, so the page's context menu
      /// offers the same Add Panel, page and No Page entries. It returns null when the page has no
      /// parent.
      /// </summary>
      public override System.ComponentModel.Design.DesignerVerbCollection Verbs
      {
         get
         {
            MultiPanelPage page = (MultiPanelPage)this.Component;
            if (page != null)
            {
               ElredorMultiPanel parent = ((ElredorMultiPanel)page.Parent);
               IDesignerHost host = (IDesignerHost)(this.GetService(typeof(IDesignerHost)));
               if (parent != null)
               {	                    
                  System.ComponentModel.Design.IDesigner designer = host.GetDesigner(parent);
	                  return designer.Verbs;
               }
               else
               {
                  return null;
               }
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// A dashed outline is drawn only when the page has no border of its own. The page name is
      /// then drawn in all four corners, using its measured size to align the right and bottom
      /// copies. Example: a 200x100 page whose name measures 40x13 gets labels at (0,0), (160,0),
      /// (0,87) and (160,87).
      /// </summary>
      protected override void OnPaintAdornments(PaintEventArgs pe)
      {
         MultiPanelPage page = (MultiPanelPage)this.Component;
         if (page.BorderStyle == BorderStyle.None)
         {
            DrawBorder(pe.Graphics);
         }

         base.OnPaintAdornments(pe);

         SizeF size = pe.Graphics.MeasureString(page.Name, page.Font);
         pe.Graphics.DrawString(page.Name, page.Font, new SolidBrush(Color.Black), 0, 0);
         pe.Graphics.DrawString(page.Name, page.Font, new SolidBrush(Color.Black),
            page.Width - size.Width, 0);
         pe.Graphics.DrawString(page.Name, page.Font, new SolidBrush(Color.Black),
            0, page.Height - size.Height);
         pe.Graphics.DrawString(page.Name, page.Font, new SolidBrush(Color.Black),
            page.Width - size.Width, page.Height - size.Height);
      }

      private void DrawBorder(Graphics graphics)
      {
         Color borderColor;
         Control control = this.Control;
         Rectangle clientRectangle = control.ClientRectangle;
         // A dark back colour gets a lighter outline and a bright one gets a darker outline, so
         // the dashes stay visible. Black has brightness 0 and takes the Light branch.
         if (control.BackColor.GetBrightness() < 0.5)
         {
            borderColor = ControlPaint.Light(control.BackColor);
         }
         else
         {
            borderColor = ControlPaint.Dark(control.BackColor);
         }
         Pen borderPen = new Pen(borderColor);
         borderPen.DashStyle = DashStyle.Dash;
         // DrawRectangle covers Width+1 by Height+1 pixels, so one is taken off each size to keep
         // the right and bottom edges inside the client area. Example: a 100x50 client area draws
         // edges at x 0 and 99 and y 0 and 49.
         clientRectangle.Width--;
         clientRectangle.Height--;
         graphics.DrawRectangle(borderPen, clientRectangle);
         borderPen.Dispose();
      }

      /// <summary>
      /// A page inside a ElredorMultiPanel first has its sizing handles removed, and is then always
      /// locked in any case.
      /// </summary>
      public override System.Windows.Forms.Design.SelectionRules SelectionRules
      {
         get
         {
            System.Windows.Forms.Design.SelectionRules rules = base.SelectionRules;
            if (Control.Parent is ElredorMultiPanel)
            {
               rules &= ~System.Windows.Forms.Design.SelectionRules.AllSizeable;
            }
                          

				rules = System.Windows.Forms.Design.SelectionRules.Locked;

            return rules;
				
         }
      }
   }

   internal class MultiPanelDesigner : ParentControlDesigner
   {
      /// <summary>
      /// The LoadComplete subscription makes the stored selection apply again once the designer has
      /// finished loading the form.
      /// </summary>
      public override void Initialize(IComponent component)
      {
         base.Initialize(component);
         IDesignerHost host = (IDesignerHost)(this.GetService(typeof(IDesignerHost)));
         host.LoadComplete += new EventHandler(this.host1_LoadComplete);
      }

      /// <summary>
      /// Only pages may be dropped directly into the panel.
      /// </summary>
      public override bool CanParent(Control control)
      {
         return control is MultiPanelPage;
      }

      /// <summary>
      /// The whole panel is painted over in its back colour, with a centred count such as
      /// "MultiPanel contains 3 panels." The dashed border is then added when there is no border
      /// style.
      /// </summary>
      protected override void OnPaintAdornments(PaintEventArgs pe)
      {
         base.OnPaintAdornments(pe);
         ElredorMultiPanel page = (ElredorMultiPanel)this.Component;
         pe.Graphics.FillRectangle(new SolidBrush(page.BackColor), 0, 0, page.Width, page.Height);
         string s = "MultiPanel contains " + page.Pages.Count.ToString() + " panels.";
         SizeF size = pe.Graphics.MeasureString(s, page.Font);
         pe.Graphics.DrawString(s, page.Font, new SolidBrush(Color.Black), (page.Width - size.Width) / 2, (page.Height - size.Height) / 2);
         if (page.BorderStyle == BorderStyle.None)
         {
            DrawBorder(pe.Graphics);
         }
      }

      private void DrawBorder(Graphics graphics)
      {
         Color borderColor;
         Control control = this.Control;
         Rectangle clientRectangle = control.ClientRectangle;
         if (control.BackColor.GetBrightness() < 0.5)
         {
            borderColor = ControlPaint.Light(control.BackColor);
         }
         else
         {
            borderColor = ControlPaint.Dark(control.BackColor);
         }
         Pen borderPen = new Pen(borderColor);
         borderPen.DashStyle = DashStyle.Dash;
         clientRectangle.Width--;
         clientRectangle.Height--;
         graphics.DrawRectangle(borderPen, clientRectangle);
         borderPen.Dispose();
      }

      /// <summary>
      /// The collection is rebuilt on each read, in this order: Add Panel, one verb per page sorted
      /// by its text, then No Page. The page verb marked Checked shows the current selection.
      /// </summary>
      public override DesignerVerbCollection Verbs
      {
         get
         {
            ElredorMultiPanel mp = (ElredorMultiPanel)this.Component;
            DesignerVerbCollection verbs = new DesignerVerbCollection();
            MyDesignerVerb dv;

            dv = new MyDesignerVerb("Add Panel", new EventHandler(AddPanel));
            verbs.Add(dv);

            // we need pages sorted in natural order
            SortedList pageVerbs = new SortedList(Comparer.DefaultInvariant);

            // SortedList keys are the verb texts "Page " plus the page name, so two pages with the
            // same name would make Add throw ArgumentException.
            if (mp != null)
            {
               // create a verb for each page
               foreach (MultiPanelPage page in mp.Pages)
               {
                  dv = new MyDesignerVerb("Page " + page.Name, new EventHandler(ChangePanel));
                  dv.Page = page;

                  // set the checked property => display the bullet next to the verb
                  if (page == mp.SelectedPanel)
                     dv.Checked = true;
                  else
                     dv.Checked = false;

                  // add the verb to our collection
                  pageVerbs.Add(dv.Text, dv);
               }
            }
            // add the verbs in the right order
            foreach (MyDesignerVerb sortedVerb in pageVerbs.Values)
               verbs.Add(sortedVerb);

            // add the last entry Verb
            dv = new MyDesignerVerb("No Page", new EventHandler(ChangePanel));
            dv.Page = null;
            // No Page is checked only when no page is selected.
            if (mp != null && mp.SelectedPanel == null)
               dv.Checked = true;
            verbs.Add(dv);

            return verbs;
         }
      }

      /// <summary>
      /// The selection change is wrapped in a designer transaction and announced with
      /// RaiseComponentChanging and RaiseComponentChanged, so the host records it as a change. A
      /// cancelled checkout returns with nothing changed, and any other checkout failure is
      /// rethrown. The transaction is committed in finally even if the assignment throws.
      /// </summary>
      internal void ChangePanel(object sender, EventArgs e)
      {
         MyDesignerVerb dv = sender as MyDesignerVerb;
         ElredorMultiPanel mp = (ElredorMultiPanel)this.Component;
         MemberDescriptor member = TypeDescriptor.GetProperties(this.Component)["SelectedPage"];
         IDesignerHost host = (IDesignerHost)(GetService(typeof(IDesignerHost)));
         if (host != null)
         {
            DesignerTransaction tx = null;
            try
            {
               try
               {
                  tx = host.CreateTransaction("SelectedPageChange" + this.Component.Site.Name);
                  RaiseComponentChanging(member);
               }
               catch (CheckoutException ex)
               {
                  if (ex == CheckoutException.Canceled)
                     return;
                  throw;
               }
               // The No Page verb carries a null page, which clears the selection.
               mp.SelectedPanel = dv.Page;
               RaiseComponentChanged(member, null, null);
            }
            finally
            {
               if (tx != null)
                  tx.Commit();
            }
         }
      }

      /// <summary>
      /// The page is created through host.CreateComponent so that it is sited in the designer and
      /// gets a name. It is then added, docked Fill and selected, all inside one transaction that
      /// follows the same cancel and rethrow rules as ChangePanel.
      /// </summary>
      internal void AddPanel(object sender, EventArgs e)
      {
         ElredorMultiPanel mp = (ElredorMultiPanel)this.Component;
         MemberDescriptor member = TypeDescriptor.GetProperties(this.Component)["Controls"];
         IDesignerHost host = (IDesignerHost)(GetService(typeof(IDesignerHost)));
         if (host != null)
         {
            DesignerTransaction tx = null;
            try
            {
               try
               {
                  tx = host.CreateTransaction("AddPanelToMultiPanel" + this.Component.Site.Name);
                  RaiseComponentChanging(member);
               }
               catch (CheckoutException ex)
               {
                  if (ex == CheckoutException.Canceled)
                     return;
                  throw;
               }
               MultiPanelPage page = (MultiPanelPage)host.CreateComponent(typeof(MultiPanelPage));
               page.Dock = DockStyle.Fill;
               mp.Pages.Add(page);
               mp.SelectedPanel = page;
               RaiseComponentChanged(member, null, null);
            }
            finally
            {
               if (tx != null)
                  tx.Commit();
            }
         }
      }

      private void host1_LoadComplete(object sender, EventArgs e)
      {
         ElredorMultiPanel multiPanel = (ElredorMultiPanel)this.Component;
         if (multiPanel != null)
         {
            // Assigning the selection to itself reruns ShowPanel, so the pages built by loaded
            // designer code are hidden or shown to match the restored selection.
            multiPanel.SelectedPanel = multiPanel.SelectedPanel;
         }
      }

      /// <summary>
      /// A verb that remembers which page it selects; the No Page verb holds null.
      /// </summary>
      private class MyDesignerVerb : DesignerVerb
      {
         private MultiPanelPage page;

         internal MyDesignerVerb(string text, EventHandler e) : base(text, e)
         { }
         internal MultiPanelPage Page
         {
            get
            {
               return page;
            }
            set
            {
               page = value;
            }
         }
      }
   }


}
