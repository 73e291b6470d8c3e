/*
 * A WPF toolbar button whose display state lives in a private property-change-notifying object set
 * as its DataContext. Text, IsChecked, ToolTipText, IgnoreCommandText and the image setters all
 * forward to that object, and each change raises PropertyChanged so bindings refresh. Assigning an
 * ElredorCommand moves nine event subscriptions from the old command to the new one. It then runs
 * every handler once, so enabled state, visibility, caption, checked state, image and tooltip are
 * copied from the command. A click executes the command if it is enabled, and turning the button
 * off dims its image to half opacity.
 */
using System;
using System.Linq;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

using Weltador.Elredor.ThemeManager;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Button.
   /// </summary>
   public class ElredorToolBarButton : Button, IElredorCommand
   {
      #region ToolbarButtonDataContext sub-class
      private class ToolbarButtonDataContext : System.ComponentModel.INotifyPropertyChanged
      {
         public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

         /// <summary>
         /// Starts fully opaque; only the button's IsEnabledChanged handler lowers it.
         /// </summary>
         public ToolbarButtonDataContext()
         {
            imageOpacity = 1;
         }

         /// <summary>
         /// A VisualBrush built by SetImage; the private setter means only SetImage replaces it.
         /// </summary>
         public System.Windows.Media.VisualBrush Image
         {
            get
            {
               return image;
            }
            private set
            {
               image = value;
               OnPropertyChanged("Image");
            }
         }
         /// <summary>
         /// Width of the Image, 0 if there is no image.
         /// </summary>
         public double ImageWidth
         {
            get
            {
               return imageWidth;
            }
            private set
            {
               imageWidth = value;
               OnPropertyChanged("ImageWidth");
            }
         }

         public double ImageHeight
         {
            get
            {
               return imageHeight;
            }
            private set
            {
               imageHeight = value;
               OnPropertyChanged("ImageHeight");
            }
         }
         /// <summary>
         /// Gets or sets the opacity of the image.
         /// </summary>
         public double ImageOpacity
         {
            get
            {
               return imageOpacity;
            }
            set
            {
               imageOpacity = value;
               OnPropertyChanged("ImageOpacity");
            }
         }
         /// <summary>
         /// Gets or sets the Tooltip text for this component.
         /// </summary>
         public string ToolTipText
         {
            get
            {
               // When no tooltip is stored, the text with every '&' removed is used; for example,
               // Text "&Open" gives tooltip "Open". The result is never null.
               string toolTipText = this.toolTipText;
               if (string.IsNullOrEmpty(toolTipText) && !string.IsNullOrEmpty(this.Text))
               {
                  toolTipText = RemoveMnemonic(this.Text);
               }
               return toolTipText ?? string.Empty;
            }
            set
            {
               this.toolTipText = value;
               OnPropertyChanged("ToolTipText");
            }
         }
         /// <summary>
         /// Gets or sets the text of the toolbar button.
         /// </summary>
         public string Text
         {
            get
            {
               // With a command assigned, the stored text is bypassed: the command's Caption is
               // shown, or an empty string when IgnoreCommandText is set.
               if (this.command != null)
               {
                  if (!this.ignoreCommandText)
                  {
                     return this.command.Caption;
                  }
                  return string.Empty;
               }
               return this.text;
            }
            set
            {
               // With a command assigned, the value passed in is ignored and the caption or an
               // empty string is stored instead. The tooltip is overwritten with the same string,
               // so any custom tooltip is lost.
               string text = null;
               if (this.command != null)
               {
                  if (!this.ignoreCommandText)
                  {
                     text = this.command.Caption;
                  }
                  else
                  {
                     text = string.Empty;
                  }
               }
               else
               {
                  text = value;
               }
               this.text = text;
               this.ToolTipText = text;
               OnPropertyChanged("Text");
            }
         }
         /// <summary>
         /// Gets or sets whether the text of the command should be ignored.
         /// </summary>
         public bool IgnoreCommandText
         {
            get
            {
               return this.ignoreCommandText;
            }
            set
            {
               if (this.ignoreCommandText != value)
               {
                  this.ignoreCommandText = value;
                  // Re-setting Text makes the setter recompute from the command, so the caption
                  // appears or disappears at once. PropertyChanged is raised even when the value
                  // did not change.
                  if (this.command != null)
                  {
                     if (!this.ignoreCommandText && ElredorString.HasValue(this.command.Caption))
                     {
                        this.Text = this.command.Caption;
                     }
                     else
                     {
                        this.Text = string.Empty;
                     }
                  }
               }
               OnPropertyChanged("IgnoreCommandText");
            }
         }
         /// <summary>
         /// Gets whether the button should be shown as Checked.
         /// </summary>
         public bool IsChecked
         {
            get
            {
               return this.ischecked;
            }
            set
            {
               this.ischecked = value;
               OnPropertyChanged("IsChecked");
            }
         }
         /// <summary>
         /// Gets or sets the ElredorCommand associated with this ElredorToolBarButton.
         /// </summary>
         public ElredorCommand Command
         {
            get
            {
               return this.command;
            }
            // Only stores the command; subscribing to its events is done by
            // ElredorToolBarButton.Command.
            set
            {
               this.command = value;
            }
         }
         /// <summary>
         /// Updates the Image property.
         /// </summary>
         /// <param name="frameworkElement"></param>
         public void SetImage(FrameworkElement frameworkElement)
         {
            // Centred, pixel-snapped and drawn by a non-stretching brush, so the element shows at
            // its natural size. ImageWidth and ImageHeight take the element's explicit Width and
            // Height, which WPF leaves as NaN when unset.
            frameworkElement.HorizontalAlignment = HorizontalAlignment.Center;
            frameworkElement.VerticalAlignment = VerticalAlignment.Center;
            frameworkElement.UseLayoutRounding = true;
            frameworkElement.SnapsToDevicePixels = true;
            this.Image = new System.Windows.Media.VisualBrush(frameworkElement)
            {
               Stretch = System.Windows.Media.Stretch.None,
               AlignmentX = System.Windows.Media.AlignmentX.Center,
               AlignmentY = System.Windows.Media.AlignmentY.Center,
            };
            this.ImageWidth = frameworkElement.Width;
            this.ImageHeight = frameworkElement.Height;
         }
         /// <summary>
         /// Updates the image property.
         /// </summary>
         /// <param name="bitmap"></param>
         public void SetImage(System.Drawing.Bitmap bitmap)
         {
            // The GDI+ bitmap is converted to a WPF image source and wrapped in an Image control,
            // so it goes through the same brush path as vector images. Its pixel size becomes
            // ImageWidth and ImageHeight.
            var image = new System.Windows.Controls.Image()
            {
               Source = ElredorThemeManager.BitmapToMediaBitmap(bitmap),
               HorizontalAlignment = HorizontalAlignment.Center,
               VerticalAlignment = VerticalAlignment.Center,
               SnapsToDevicePixels = true,
               UseLayoutRounding = true,
               Stretch = Stretch.None,
            };
            this.Image = new System.Windows.Media.VisualBrush(image)
            {
               Stretch = System.Windows.Media.Stretch.None,
               AlignmentX = System.Windows.Media.AlignmentX.Center,
               AlignmentY = System.Windows.Media.AlignmentY.Center,
            };
            this.ImageWidth = bitmap.Width;
            this.ImageHeight = bitmap.Height;
         }

         private string RemoveMnemonic(string text)
         {
            if (text.Contains('&'))
            {
               // Splitting on '&' and joining with nothing removes every ampersand, escaped ones
               // included; for example, "A&&B" becomes "AB".
               text = string.Join(string.Empty, text.Split(new char[] { '&' }));
            }
            return text;
         }

         private void OnPropertyChanged(string name)
         {
            if (this.PropertyChanged != null)
            {
               // The property name lets bindings refresh only the member that changed.
               this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
         }
         private ElredorCommand command;
         private System.Windows.Media.VisualBrush image;
         private string text = string.Empty;
         private bool ischecked;
         private bool ignoreCommandText;
         private double imageWidth;
         private double imageHeight;
         private string toolTipText = string.Empty;
         private double imageOpacity;
      }
      #endregion

      /// <summary>
      /// The same factor the IsEnabledChanged handler applies to the image.
      /// </summary>
      public const double DisabledOpacity = 0.5;
      private ToolbarButtonDataContext buttonDataContext;
      private string preDefinedLocationId = string.Empty;

      public ElredorToolBarButton()
      {
         buttonDataContext = new ToolbarButtonDataContext();
         // Bindings in the button's content resolve against this private object, which is why
         // every public property forwards to it.
         this.DataContext = buttonDataContext;
         // Not focusable, so clicking the button leaves keyboard focus where it was.
         this.Focusable = false;
         this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(button_IsEnabledChanged);
      }

      /// <summary>
      /// Gets or sets the text of the button.
      /// </summary>
      [Localizable(false)]
      public string Text
      {
         get
         {
            return buttonDataContext.Text;
         }
         set
         {
            buttonDataContext.Text = value;
         }
      }
      [Localizable(false)]
      public bool IsChecked
      {
         get
         {
            return buttonDataContext.IsChecked;
         }
         set
         {
            buttonDataContext.IsChecked = value;
         }
      }
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      [Localizable(false)]
      public string ToolTipText
      {
         get
         {
            return buttonDataContext.ToolTipText;
         }
         set
         {
            buttonDataContext.ToolTipText = value;
         }
      }

      /// <summary>
      /// Sets the image shown on the button.
      /// </summary>
      /// <param name="frameworkElement"></param>
      public void SetImage(FrameworkElement frameworkElement)
      {
         buttonDataContext.SetImage(frameworkElement);
      }

      public void SetImage(System.Drawing.Bitmap bitmap)
      {
         buttonDataContext.SetImage(bitmap);
      }
      protected override void OnClick()
      {
         // Click subscribers run first; the command runs only if it is present and enabled, and it
         // gets a null argument.
         base.OnClick();
         if (buttonDataContext.Command != null &&
            buttonDataContext.Command.Enabled)
         {
            this.buttonDataContext.Command.OnExecute(null);
         }
      }
      /// <summary>
      /// Gets or sets a value indicating whether the text propagating from the command should be ignored.
      /// </summary>
      [DefaultValue(false)]
      [Description("Gets or sets a value indicating whether the text propagating from the command should be ignored.")]
      public bool IgnoreCommandText
      {
         get
         {
            return buttonDataContext.IgnoreCommandText;
         }
         set
         {
            buttonDataContext.IgnoreCommandText = value;
         }
      }
      [
      Category("Behavior"),
      Localizable(false),
      DefaultValue(null),
      Description("Specifies the ElredorCommand associated with this ElredorToolStripButton"),
      RefreshProperties(RefreshProperties.Repaint),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
      ]
      public ElredorCommand Command
      {
         get
         {
            return buttonDataContext.Command;
         }
         set
         {
            // Each handler is kept in a local so the same method delegates are used for
            // unsubscribing and subscribing. They compare equal by target and method, so -=
            // removes the earlier subscription.
            EventHandler comEnabledChanged = command_EnabledChanged;
            EventHandler comVisibleChanged = command_VisibleChanged;
            EventHandler comCaptionChanged = command_CaptionChanged;
            EventHandler comCheckedChanged = command_CheckedChanged;
            EventHandler comImageIndexChanged = command_ImageIndexChanged;
            EventHandler comImageResourceChanged = command_ImageResourceChanged;
            EventHandler comToolTipChanged = command_ToolTipChanged;
            EventHandler comImageListChanged = command_ImageListChanged;
            EventHandler comVisibleInternalChanged = command_VisibleInternalChanged;

            if (buttonDataContext.Command != null)
            {
               ElredorCommand currentCommand = buttonDataContext.Command;
               // The old command is detached first so its later changes no longer reach this
               // button.
               currentCommand.EnabledChanged -= comEnabledChanged;
               currentCommand.VisibleChanged -= comVisibleChanged;
               currentCommand.CaptionChanged -= comCaptionChanged;
               currentCommand.CheckedChanged -= comCheckedChanged;
               currentCommand.ImageIndexChanged -= comImageIndexChanged;
               currentCommand.ImageResourceChanged -= comImageResourceChanged;
               currentCommand.ToolTipChanged -= comToolTipChanged;
               currentCommand.ImageListChanged -= comImageListChanged;
               currentCommand.VisibleInternalChanged -= comVisibleInternalChanged;
            }
            buttonDataContext.Command = value;
            if (buttonDataContext.Command != null)
            {
               ElredorCommand currentCommand = buttonDataContext.Command;
               currentCommand.EnabledChanged += comEnabledChanged;
               currentCommand.VisibleChanged += comVisibleChanged;
               currentCommand.CaptionChanged += comCaptionChanged;
               currentCommand.CheckedChanged += comCheckedChanged;
               currentCommand.ImageIndexChanged += comImageIndexChanged;
               currentCommand.ImageResourceChanged += comImageResourceChanged;
               currentCommand.ToolTipChanged += comToolTipChanged;
               currentCommand.ImageListChanged += comImageListChanged;
               currentCommand.VisibleInternalChanged += comVisibleInternalChanged;

               // Running the handlers with a null sender copies the new command's current state.
               // Caption runs before ToolTip, so the command's own tooltip replaces the
               // caption-based one that the Text setter wrote. Setting the command to null skips
               // this, and the button keeps its last state.
               command_EnabledChanged(null, EventArgs.Empty);
               command_VisibleChanged(null, EventArgs.Empty);
               command_CaptionChanged(null, EventArgs.Empty);
               command_CheckedChanged(null, EventArgs.Empty);
               command_ImageIndexChanged(null, EventArgs.Empty);
               command_ToolTipChanged(null, EventArgs.Empty);
               command_ImageListChanged(null, EventArgs.Empty);
               // ImageIndex, ImageList and ImageResource handlers all call UpdateImage, so
               // assigning a command builds the image three times.
               command_ImageResourceChanged(null, EventArgs.Empty);
               this.InvalidateVisual();
            }
         }
      }
      /// <summary>
      /// Not for Public use
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Localizable(false)]
      [DefaultValue("")]
      public string PreDefinedLocationId
      {
         get
         {
            return this.preDefinedLocationId;
         }
         set
         {
            if (this.preDefinedLocationId != value)
            {
               this.preDefinedLocationId = value;
            }
         }
      }


      /// <summary>
      /// Defaults to a transparent brush, and AffectsRender makes a new value repaint the button.
      /// </summary>
      public static readonly DependencyProperty HoverBackgroundProperty =
         DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(ElredorToolBarButton), new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender, null));

      public Brush HoverBackground
      {
         get
         {
            return (Brush)GetValue(HoverBackgroundProperty);
         }
         set
         {
            SetValue(HoverBackgroundProperty, value);
         }
      }
      private void UpdateImage(ElredorCommand command)
      {
         // A vector image resource from the theme manager is preferred over the command's bitmap.
         string imageResource = command.ImageResource;
         if (!string.IsNullOrEmpty(imageResource))
         {
            Canvas canvas = ElredorThemeManager.GetVectorImage(imageResource);
            buttonDataContext.SetImage(canvas);
         }
         else
         {
            // When the command has no vector image resource, its image is used as a bitmap.
            // A missing or non-Bitmap image is skipped, since SetImage(Bitmap) reads bitmap.Width.
            var bitmap = command.Image as System.Drawing.Bitmap;
            if (bitmap != null)
            {
               buttonDataContext.SetImage(bitmap);
            }
         }
      }

      #region Event-handlers
      private void button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         // Enabled shows the image at full opacity; disabled shows it at half.
         this.buttonDataContext.ImageOpacity = this.IsEnabled ? 1 : 0.5;
      }

      private void command_EnabledChanged(object sender, EventArgs e)
      {
         // Setting IsEnabled fires IsEnabledChanged, which also dims or restores the image.
         this.IsEnabled = buttonDataContext.Command.Enabled;
      }
      private void command_VisibleChanged(object sender, EventArgs e)
      {
         // Hidden rather than Collapsed, so an invisible button keeps its space in the toolbar.
         // Both visibility events map Visible the same way.
         this.Visibility = buttonDataContext.Command.Visible ? Visibility.Visible : Visibility.Hidden;
      }
      private void command_VisibleInternalChanged(object sender, EventArgs e)
      {
         this.Visibility = buttonDataContext.Command.Visible ? Visibility.Visible : Visibility.Hidden;
      }
      /// <summary>
      /// With IgnoreCommandText set, caption changes are ignored. Otherwise an empty caption
      /// becomes empty text, and the Text setter also overwrites the tooltip.
      /// </summary>
      private void command_CaptionChanged(object sender, EventArgs e)
      {
         //UPDATE TOOLTIP TEXT
         if (!buttonDataContext.IgnoreCommandText)
         {
            Text = ElredorString.HasValue(buttonDataContext.Command.Caption) ? buttonDataContext.Command.Caption : string.Empty;
         }
      }
      private void command_CheckedChanged(object sender, EventArgs e)
      {
         // The checked state follows the command's Checked value.
         this.IsChecked = buttonDataContext.Command.Checked;
      }

      private void command_ImageIndexChanged(object sender, EventArgs e)
      {
         UpdateImage(buttonDataContext.Command);
      }
      private void command_ImageListChanged(object sender, EventArgs e)
      {
         UpdateImage(buttonDataContext.Command);
      }
      private void command_ImageResourceChanged(object sender, EventArgs e)
      {
         UpdateImage(buttonDataContext.Command);
      }
      private void command_ToolTipChanged(object sender, EventArgs e)
      {
         // Replaces whatever tooltip the caption set with the command's own tooltip.
         this.ToolTipText = this.Command.ToolTip;
      }
      #endregion
   }

}
