/*
 * An obsolete ElredorSplitter subclass whose only addition is BackColorLight, which returns
 * BackColor and ignores assignments.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
   [Obsolete("The ElredorSplitterExt control is obsolete, please use the ElredorSplitter instead")]
	public class ElredorSplitterExt: ElredorSplitter
	{
		public ElredorSplitterExt()
		{
		}

      [Obsolete("Property is obsolete")]
      public Color BackColorLight
      {
         get {return BackColor;}
         set {}
      }
   }
}
