/*
 * A SplitContainer with an 8-pixel splitter that paints a themed grip and remembers each user's
 * splitter position. On the first navigation-feature activation after construction, it reads the
 * saved distance from the user profile under a section keyed by the parent's name and its own
 * name. It clamps that distance to the panels' minimum sizes and then unsubscribes. The same
 * handler records the parent and section name, which SplitterMoved needs before it will save a new
 * distance. Moving or resizing invalidates the control so the grip is redrawn in place.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;
using System.Drawing;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorSplitContainer : SplitContainer 
   {
      IElredorUserProfileService userProfileFeatureService;
      /// <summary>
      /// Resolved from the application's service registry on first use, then cached.
      /// </summary>
      IElredorUserProfileService UserProfileFeatureService
      {
         get
         {
            if(userProfileFeatureService == null)
            {
               userProfileFeatureService = IElredorApplication.ElredorApplication.Services.GetServiceProvider<IElredorUserProfileService>();
            }
            return userProfileFeatureService;
         }
      }

      const string SPLITTER_DISTANCE_PROPERTY = "SplitterDistance";
      IElredorExplorer explorer; 
      /// <summary>
      /// Looked up from the current thread on first use, then cached. The lookup in the constructor
      /// therefore uses the explorer of the thread that creates the control.
      /// </summary>
      IElredorExplorer Explorer
      {
         get
         {
            if(explorer == null)
            {
               explorer = IElredorApplication.GetExplorerFromCurrentThread();
            }
            return explorer;
         }
      }

      /// <summary>
      /// Both stay null until the activation handler runs, and until then splitter moves are not
      /// saved.
      /// </summary>
      Control MyParent;
      string MySectionName;
      System.ComponentModel.IContainer components;

      public ElredorSplitContainer()
      {
         InitializeComponent();
         this.SplitterWidth = 8;
         this.BorderStyle = BorderStyle.None;
         // Without an explorer or its notification object, the saved distance is never restored
         // and moves are never saved.
         if (Explorer != null && Explorer.NavigationNotification != null)
            Explorer.NavigationNotification.NavigateFeatureActivated += new ElredorNavigationEventHandler(NavigationNotification_NavigateFeatureActivated);  
   
         this.SplitterMoved += new SplitterEventHandler(ElredorSplitContainer_SplitterMoved);
         this.Resize += new EventHandler(ElredorSplitContainer_Resized);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         Image bitmap = null;
         int x = 0;
         int y = 0;
         Rectangle clientRectangle = Rectangle.Empty;
         
         try
         {
            if(Orientation == Orientation.Horizontal)
            {
               clientRectangle.X = 0;
               // In horizontal orientation the splitter band lies below Panel1 across the full
               // width, and the grip is centred in it. For example, a Width of 200 and a 40-pixel
               // bitmap give x = 80.
               clientRectangle.Y = Panel1.Top + Panel1.Height;
               clientRectangle.Width = Width;
               clientRectangle.Height = SplitterWidth;

               bitmap = ElredorThemeManager.GetBitmap("FNDWIN/SplitterResizeGripHorizontal",true);
               x = clientRectangle.Left + (clientRectangle.Width - bitmap.Width) / 2;
               y = clientRectangle.Top;
            }
            else
            {
               // In right-to-left layout Panel2 is drawn on the left, so the band starts at
               // Panel2's right edge.
               if (RightToLeft == RightToLeft.Yes)
               {
                  clientRectangle.X = Panel2.Left + Panel2.Width;
               }
               else
               {
                  clientRectangle.X = Panel1.Left + Panel1.Width;
               }
               clientRectangle.Y =  0;
               clientRectangle.Width = SplitterWidth;
               clientRectangle.Height = Height;

               bitmap = ElredorThemeManager.GetBitmap("FNDWIN/SplitterResizeGripVertical",true);
               // The vertical grip is centred along the height and placed at the band's left edge.
               y = clientRectangle.Top + (clientRectangle.Height - bitmap.Height) / 2;
               x = clientRectangle.Left;
            }

            using (SolidBrush solidBrush = new SolidBrush(ElredorThemedStyles.Navigator.SplitterGripColor))
            {
               if (solidBrush != null)
               {
                  e.Graphics.FillRectangle(solidBrush, clientRectangle);
               }
            }
            if (bitmap != null)
               ElredorDPIUtilities.DrawImage(e.Graphics, bitmap, x, y, DPIImageScaleMode.Scale);
         }
         catch(Exception)
         { }
      }

      void NavigationNotification_NavigateFeatureActivated(object sender, ElredorNavigationEventArgs e)
      {
         MySectionName = Name;
         MyParent = Parent;
         if (MyParent != null)
         {
            string myParentName = MyParent.Name;
            // The current SplitterDistance serves as the default when nothing has been saved.
            int distance = UserProfileFeatureService.GetValue<int>(UserProfileFeatureService.GetFeatureSection(myParentName, MySectionName), SPLITTER_DISTANCE_PROPERTY, SplitterDistance);
            // Example: a vertical container with Width 300, Panel2MinSize 25 and SplitterWidth 8
            // gives maxDistance 267. A saved 400 becomes 267, and a saved 10 with Panel1MinSize 25
            // becomes 25. If the control cannot fit both minimums, the distance is left unchanged.
            int maxDistance = (Orientation == Orientation.Horizontal ? Height : Width) - Panel2MinSize - SplitterWidth;
            if (maxDistance >= Panel1MinSize)
               SplitterDistance = Math.Max(Panel1MinSize, Math.Min(distance, maxDistance));
         }
         // Unsubscribing makes this run once. Removing it through a new delegate works because
         // delegates compare equal by target and method.
         Explorer.NavigationNotification.NavigateFeatureActivated -= new ElredorNavigationEventHandler(NavigationNotification_NavigateFeatureActivated);
      }

      void ElredorSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
      {
         if (MyParent != null)
         {
            string myParentName = MyParent.Name;
            // The value is saved under the same section the activation handler reads, so the next
            // activation restores it.
            UserProfileFeatureService.SetValue(UserProfileFeatureService.GetFeatureSection(myParentName, MySectionName), SPLITTER_DISTANCE_PROPERTY, SplitterDistance);
         }
         this.Invalidate();

      }

      void ElredorSplitContainer_Resized(Object sender, System.EventArgs e)
      {
         // Resizing moves the splitter band, so the control is repainted to keep the grip centred.
         this.Invalidate();

      }

      #region Designer
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }
      #endregion
      #endregion
   }
}
