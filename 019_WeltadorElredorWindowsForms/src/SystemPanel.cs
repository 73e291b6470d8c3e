using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// SystemPanel is a transparent container control without automatic sizing.
   /// </summary>
   internal class SystemPanel : Panel
   {

      /// <summary>
      /// Default constructor.
      /// </summary>
      public SystemPanel()
      {
         // SupportsTransparentBackColor must be set before BackColor is made transparent, or
         // Windows Forms rejects the transparent color.
         this.SetStyle( ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true );
         // The base property is set directly because this class's setter ignores every value.
         base.AutoSize = false;
         base.BackColor = Color.Transparent;
      }

      /// <summary>
      /// Indicates whether the control resizes based on its contents.
      /// </summary>
      [Browsable( false )]
      [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
      public override bool AutoSize
      {
         get { return base.AutoSize; }
         // Assignments are ignored, so AutoSize stays false as set in the constructor.
         set{}
      }

      /// <summary>
      /// Hidden from the designer; the color is always transparent.
      /// </summary>
      [Browsable( false )]
      [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
      public override System.Drawing.Color BackColor
      {
         get { return base.BackColor; }
         set{} /* do nothing; color is always transparent */
      }

      /// <summary>
      /// Hidden from the designer
      /// </summary>
      [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
      [Browsable( false )]
      public override string Text
      {
         get{ return base.Text; }
         set{}
      }
   }
}
