/*
 * Holds one chart series parsed from an Excel SERIES formula into name, label and values
 * fragments, or into a fixed quoted name, and rebuilds that formula for given row and column
 * report sections. DesignChart reads GetSeriesRepeater to decide whether a series is written once
 * or once per repeated group. It reads IsValid to reject series that have no values.
 */
using System;
using System.Text;
using Weltador.Application.Br.Generation;
using Weltador.Application.Br.Generation.BusinessObjects;

namespace Weltador.Application.Br.Generation.Charts
{
   internal class DesignChartSeries
   {
      private FormulaFragment name;
      /// <summary>
      /// Set by the parser when the name is a literal; it is used only when name is null.
      /// </summary>
      private string fixedname = string.Empty;
      private FormulaFragment label;
      private FormulaFragment values;

      public DesignChartSeries(ReportSheet reportSheet, string formula)
      {
         ExcelParser parser = new ExcelParser(formula, reportSheet);
         parser.ParseSeries(ref name, ref label, ref values, ref fixedname);
         if (label != null)
         {
            label.CopyFrom();
         }
         if (values != null)
         {
            values.CopyFrom();
         }
      }

      /// <summary>
      /// Called to create the new series formula
      /// </summary>
      /// <param name="reportSectionRow"> </param>
      /// <param name="reportSectionColumn"></param>
      /// <param name="id"> </param>
      /// <returns></returns>
      public string BuildEquation(ReportSection reportSectionRow,
                                  ReportSection reportSectionColumn,
                                  ref int id)
      {
         string value;
         StringBuilder newFormula = new StringBuilder();
         DesignSectionRepeater seriesRepeater = GetSeriesRepeater();

         // Builds the SERIES arguments for name, categories, values and plot order; e.g. fixedname
         // "Sales", no label and id 2 give =SERIES("Sales",,V,2), with V being the values
         // reference, and leave id at 3.
         newFormula.Append("=SERIES(");
         if (name != null)
         {
            value = name.BuildReference(reportSectionRow, reportSectionColumn, seriesRepeater);
            if (value != null)
            {
               newFormula.Append(value);
            }
            else
            {
               // Any present fragment that cannot be resolved makes the whole series null, and id
               // is not advanced.
               return null;
            }
         }
         else if (fixedname != String.Empty)
         {
            newFormula.Append('"');
            newFormula.Append(fixedname);
            newFormula.Append('"');
         }
         newFormula.Append(",");
         if (label != null)
         {
            value = label.BuildReference(reportSectionRow, reportSectionColumn, seriesRepeater);
            if (value != null)
            {
               newFormula.Append(value);
            }
            else
            {
               return null;
            }
         }
         newFormula.Append(",");
         if (values != null)
         {
            value = values.BuildReference(reportSectionRow, reportSectionColumn, seriesRepeater);
            if (value != null)
            {
               newFormula.Append(value);
            }
            else
            {
               return null;
            }
         }
         newFormula.Append(",");
         newFormula.Append(id++);
         newFormula.Append(")");

         return newFormula.ToString();
      }

      /// <summary>
      /// Get the name of the repeater for the series name
      /// </summary>
      /// <returns></returns>
      public DesignSectionRepeater GetSeriesRepeater()
      {
         if (name == null)
         {
            return null;
         }
         // A repeater is returned only when one side of the name's source is the root and the
         // other is a repeater; both root or both repeaters give null.
         if (name.FromRowRepeater is DesignSectionRoot &&
             name.FromColRepeater is DesignSectionRepeater)
         {
            return (DesignSectionRepeater)name.FromColRepeater;
         }
         if (name.FromRowRepeater is DesignSectionRepeater &&
             name.FromColRepeater is DesignSectionRoot)
         {
            return (DesignSectionRepeater)name.FromRowRepeater;
         }
         return null;
      }

      /// <summary>
      /// Return true if the series has some valid elements
      /// </summary>
      /// <returns></returns>
      public bool IsValid()
      {
         // Only the values fragment is required; name and label may be missing.
         return (values != null);
      }
   }
}
