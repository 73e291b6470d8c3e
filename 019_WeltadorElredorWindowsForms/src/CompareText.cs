/*
 * Orders ElredorTreeNode objects by their Text so that any IComparer-based sort can arrange nodes
 * alphabetically.
 */
using System;
using System.Collections;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Compare two ElredorTreeNode by their Text properties
   /// </summary>
   internal class CompareText : IComparer
   {
      int IComparer.Compare (Object x, Object y)
      {
         // Both arguments are cast directly, so anything that is not an ElredorTreeNode throws
         // InvalidCastException.
         ElredorTreeNode tx = (ElredorTreeNode)x;
         ElredorTreeNode ty = (ElredorTreeNode)y;

         // Callers only look at the sign: "b" against "a" returns 2, the reverse returns -2.
         if( tx.Text.CompareTo(ty.Text) == 0)
            return 0;
         else if( tx.Text.CompareTo(ty.Text) > 0)
            return 2;
         else
            return -2;
      }
   }
}
