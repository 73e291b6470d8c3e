/*
 * Style and style collection types for the Open XML backend, in which every member, including
 * enumeration and the COM-related members, throws NotSupportedException.
 */
using System;
using System.Collections;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   public class ExcelStyle : IExcelStyle
   {
      public object ContextObject
      {
         get
         {
            throw new NotSupportedException();
         }
      }

      public int ReleaseComObject()
      {
         throw new NotSupportedException();
      }

      public bool IsComObject()
      {
         throw new NotSupportedException();
      }

      public string Name
      {
         get
         {
            throw new NotSupportedException();
         }
      }
   }

   public class ExcelStyles : IExcelStyles
   {
      /// <summary>
      /// Enumerating the collection also throws, so a foreach over it fails on its first step.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         throw new NotSupportedException();
      }

      public object ContextObject
      {
         get
         {
            throw new NotSupportedException();
         }
      }

      public int ReleaseComObject()
      {
         throw new NotSupportedException();
      }

      public bool IsComObject()
      {
         throw new NotSupportedException();
      }
   }
}
