using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   public partial class ElredorRichTextBox
   {
      /// <summary>
      /// How ChangeFontStyle treats the style: add it to or remove it from the selected text.
      /// </summary>
      internal enum FontStyleChangeType
      {
         Add,
         Remove
      }
   }

   /// <summary>
   /// What a selection holds in respect of hyperlinks.
   /// </summary>
   internal enum SelectionCompositionType
   {
      NoLinks,
      LinkIncluded,
      PartialLink,
      Unprotected
   }

   /// <summary>
   /// The paragraph and character formats the toolbar applies to a selection.
   /// </summary>
   internal enum FormattingType
   {
      Bullets,
      BulletsOn,
      BulletsOff,
      ClearFormatting,
      LeftAlign,
      Center,
      RightAlign,
      IncreaseIndent,
      DecreaseIndent,
      Highlight
   }

   /// <summary>
   /// Converts bytes to a string of two hex digits per byte and back; used to append the hyperlink
   /// table to the RTF text.
   /// </summary>
   internal static class HexEncoding
   {
      public static string ToString(byte[] bytes)
      {
         StringBuilder sb = new StringBuilder(bytes.Length * 2);
         foreach (byte b in bytes)
         {
            sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
         }
         return sb.ToString();
      }

      /// <summary>
      /// Reads pairs of hex digits; other characters are skipped and counted in discarded.
      /// </summary>
      public static byte[] GetBytes(string hexString, out int discarded)
      {
         discarded = 0;
         StringBuilder digits = new StringBuilder(hexString.Length);
         foreach (char c in hexString)
         {
            if (Uri.IsHexDigit(c))
               digits.Append(c);
            else
               discarded++;
         }
         if (digits.Length % 2 != 0)
         {
            discarded++;
            digits.Length = digits.Length - 1;
         }
         byte[] bytes = new byte[digits.Length / 2];
         for (int i = 0; i < bytes.Length; i++)
         {
            bytes[i] = byte.Parse(digits.ToString(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
         }
         return bytes;
      }
   }

   /// <summary>
   /// The RichTextBox inside ElredorRichTextBox. Reports Ctrl+I and Ctrl+Space, which the native box
   /// would otherwise turn into a tab and a space, and gives a Graphics for measuring link regions.
   /// </summary>
   [ToolboxItem(false)]
   public class ElredorRichTextBoxInternal : RichTextBox
   {
      private Graphics graphics;

      public event KeyEventHandler CtrlIPressed;
      public event KeyEventHandler CtrlSpacePressed;

      /// <summary>
      /// A Graphics of the box's window, kept until the handle is destroyed.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public Graphics Graphics
      {
         get
         {
            if (graphics == null)
               graphics = CreateGraphics();
            return graphics;
         }
      }

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         if (keyData == (Keys.Control | Keys.I) && CtrlIPressed != null)
         {
            CtrlIPressed(this, new KeyEventArgs(keyData));
            return true;
         }
         if (keyData == (Keys.Control | Keys.Space) && CtrlSpacePressed != null)
         {
            CtrlSpacePressed(this, new KeyEventArgs(keyData));
            return true;
         }
         return base.ProcessCmdKey(ref msg, keyData);
      }

      protected override void OnHandleDestroyed(EventArgs e)
      {
         if (graphics != null)
         {
            graphics.Dispose();
            graphics = null;
         }
         base.OnHandleDestroyed(e);
      }
   }

   /// <summary>
   /// Toolbar buttons added to an ElredorRichTextBox from outside. Items in the collection are shown on
   /// the rich text box's toolbar; removed items go to a spare strip so they stay owned.
   /// </summary>
   public class ElredorRTBButtonCollection : CollectionBase
   {
      private readonly ToolStrip toolBar;
      private readonly ToolStrip spare;

      internal ElredorRTBButtonCollection(ToolStrip toolBar, ToolStrip spare)
      {
         this.toolBar = toolBar;
         this.spare = spare;
      }

      public ToolStripItem this[int index]
      {
         get { return (ToolStripItem)List[index]; }
      }

      public int Add(ToolStripItem item)
      {
         return List.Add(item);
      }

      public void AddRange(ToolStripItem[] items)
      {
         foreach (ToolStripItem item in items)
            List.Add(item);
      }

      public void Remove(ToolStripItem item)
      {
         List.Remove(item);
      }

      public bool Contains(ToolStripItem item)
      {
         return List.Contains(item);
      }

      public int IndexOf(ToolStripItem item)
      {
         return List.IndexOf(item);
      }

      protected override void OnInsertComplete(int index, object value)
      {
         base.OnInsertComplete(index, value);
         toolBar.Items.Add((ToolStripItem)value);
      }

      protected override void OnRemoveComplete(int index, object value)
      {
         base.OnRemoveComplete(index, value);
         spare.Items.Add((ToolStripItem)value);
      }

      protected override void OnClear()
      {
         foreach (ToolStripItem item in List)
            spare.Items.Add(item);
         base.OnClear();
      }
   }

   /// <summary>
   /// Images for the external toolbar buttons; they are kept in the image list of the rich text box's
   /// toolbar, so a button's ImageIndex refers to them.
   /// </summary>
   public class ElredorRTBImageCollection : IEnumerable
   {
      private readonly ImageList.ImageCollection images;

      internal ElredorRTBImageCollection(ImageList.ImageCollection images)
      {
         this.images = images;
      }

      public int Count
      {
         get { return images.Count; }
      }

      public Image this[int index]
      {
         get { return images[index]; }
      }

      /// <summary>
      /// Adds an image and returns its index in the toolbar's image list.
      /// </summary>
      public int Add(Image image)
      {
         images.Add(image);
         return images.Count - 1;
      }

      public void AddRange(Image[] imageArray)
      {
         images.AddRange(imageArray);
      }

      public IEnumerator GetEnumerator()
      {
         return images.GetEnumerator();
      }
   }

   /// <summary>
   /// The modal edit window of an ElredorRichTextBox: a larger rich text box with the same content.
   /// When the window closes, the text goes back to the owner unless the owner is read only.
   /// </summary>
   internal class ElredorRTBFloater : Form
   {
      private readonly ElredorRichTextBox owner;
      internal ElredorRichTextBox rtbWorkArea;

      public ElredorRTBFloater(ElredorRichTextBox owner, ElredorRichTextBoxToolBarVisibility toolBarVisibility, IElredorExplorer explorer)
      {
         this.owner = owner;
         this.rtbWorkArea = new ElredorRichTextBox();
         this.rtbWorkArea.Dock = DockStyle.Fill;
         this.rtbWorkArea.Explorer = explorer;
         this.rtbWorkArea.ToolBarVisibility = toolBarVisibility;
         this.rtbWorkArea.Rtf = owner.Rtf;
         this.rtbWorkArea.ReadOnly = owner.ReadOnly;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ShowInTaskbar = false;
         this.MinimizeBox = false;
         this.Size = new Size(Math.Max(600, owner.Width), Math.Max(400, owner.Height * 2));
         this.Controls.Add(this.rtbWorkArea);
      }

      protected override void OnFormClosing(FormClosingEventArgs e)
      {
         if (!owner.ReadOnly)
         {
            owner.Rtf = rtbWorkArea.Rtf;
         }
         base.OnFormClosing(e);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && rtbWorkArea != null)
         {
            rtbWorkArea.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}

namespace Weltador.Elredor.Windows.Forms
{
   using Weltador.Elredor.ThemeManager;

   public partial class ElredorRichTextBox
   {
      /// <summary>
      /// Gets or sets whether the read-only look comes from the theme.
      /// </summary>
      [DefaultValue(true)]
      [Category("Appearance")]
      public bool UseThemes
      {
         get { return useThemes; }
         set
         {
            if (useThemes != value)
            {
               useThemes = value;
               SetTheme();
            }
         }
      }

      /// <summary>
      /// Applies the theme's read-only colours to the inner box while it is read only; otherwise restores
      /// the colours set on the control.
      /// </summary>
      public void SetTheme()
      {
         if (DesignMode || richTextBoxObject == null)
            return;
         if (ReadOnly && useThemes)
         {
            richTextBoxObject.BackColor = ElredorColors.ReadOnlyControl;
            rtbContainerTextbox.BackColor = ElredorColors.ReadOnlyControl;
            richTextBoxObject.ForeColor = ElredorColors.ReadOnlyControlText;
         }
         else
         {
            if (!enabledBoxObjectBackColor.IsEmpty)
            {
               richTextBoxObject.BackColor = enabledBoxObjectBackColor;
               rtbContainerTextbox.BackColor = enabledBoxObjectBackColor;
            }
            if (!enabledBoxObjectForeColor.IsEmpty)
               richTextBoxObject.ForeColor = enabledBoxObjectForeColor;
         }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public ElredorLabel ConnectedLabel { get; set; }

      [Browsable(false)]
      public string DisplayText
      {
         get
         {
            if (ConnectedLabel != null)
               return ConnectedLabel.Text;
            // Fixed text returned when no label is connected.
            return "NotAvaliable";
         }
      }

      [Browsable(false)]
      public string WhatsThisControlId
      {
         get
         {
            // Looks for the connected label once; when none is found the control's own Name is used.
            if (ConnectedLabel != null)
               return ConnectedLabel.Name;
            if (findConnectedLabel)
               return Name;
            findConnectedLabel = true;
            ConnectedLabel = ElredorWhatsThis.FindConnectedLabel(this);
            return WhatsThisControlId;
         }
      }

      [Browsable(false)]
      public ElredorControlInfo Info
      {
         get { return null; }
      }
   }
}

namespace Weltador.Elredor.Windows.Forms
{
   public partial class ElredorRichTextBox
   {
      private HandledEventHandler extPaste;

      /// <summary>
      /// The toolbar images are not part of the code base: blank images stand in for them so the
      /// buttons keep their image indexes.
      /// </summary>
      private static void AddPlaceholderImages(ImageList imageList, int count)
      {
         while (imageList.Images.Count < count)
            imageList.Images.Add(new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height));
      }

      /// <summary>
      /// Occurs before unformatted text is pasted; a handler that sets Handled does the paste itself.
      /// </summary>
      public event HandledEventHandler PasteUnformatted
      {
         add { extPaste += value; }
         remove { extPaste -= value; }
      }
   }
}
