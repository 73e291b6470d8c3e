/*
 * Builds report design objects from a requested Type plus optional constructor arguments, acting
 * as the IDesignObjectFactory. CreateSerializableObject handles serializable pieces such as rows,
 * criteria, repeaters, sheets and the string serializer. CreateObject handles designable pieces
 * that need arguments. Each method tests t against a fixed list of interface and concrete types in
 * order, and the first match decides. No state is kept between calls.
 */
using System;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.Serialize;
using Weltador.Application.Br.Generation.BusinessObjects;

namespace Weltador.Application.Br.Generation
{
    public class DesignObjectFactory : IDesignObjectFactory
    {
        /// <summary>
        /// Arguments are optional here. Depending on the branch, they are used when they fit,
        /// rejected, or passed through unchecked.
        /// </summary>
        public IReportSerializeable CreateSerializableObject(Type t, IConstructorArgs args)
        {
            // A row built with args of another kind silently falls back to the default
            // constructor. For example, ReportSheetConstructorArgs still yields an empty
            // DesignRow.
            if (t == typeof(IDesignRow) || t == typeof(DesignRow))
            {
                if (args != null)
                {
                    var designRowArgs = args as DesignRowConstructorArgs;
                    if (designRowArgs != null) return new DesignRow(designRowArgs);
                }
                return new DesignRow();
            }
            else if (t == typeof(ICriterias) || t == typeof(Criterias))
            {
                // Criterias takes no arguments, so any non-null args raises ArgumentException
                // instead of being ignored.
                if (args != null)
                    throw new ArgumentException();
                else
                    return new Criterias();
            }
            else if (t == typeof(ICriteriaRow) || t == typeof(CriteriaRowImpl))
            {
                // Unlike the row and sheet branches, args is passed on without a type check, so
                // the CriteriaRowImpl constructor decides what it accepts.
                if (args == null)
                    return new CriteriaRowImpl();
                else
                    return new CriteriaRowImpl(args);
            }
            else if (t == typeof(ICombinedCriteria) || t == typeof(CombinedCriteria))
            {
                // CombinedCriteria follows the same rule as Criterias: only a null args is
                // accepted.
                if (args == null)
                    return new CombinedCriteria();
                else
                    throw new ArgumentException();
            }
            else if (t == typeof(IDesignSectionRepeater) || t == typeof(DesignSectionRepeater))
            {
                // As with rows, args that are not DesignSectionRepeaterConstructorArgs give a
                // default repeater rather than an error.
                if (null != args)
                {
                    var designSectionRepeaterConstructorArgs = args as DesignSectionRepeaterConstructorArgs;
                    if (designSectionRepeaterConstructorArgs != null) return new DesignSectionRepeater(designSectionRepeaterConstructorArgs);
                }
                return new DesignSectionRepeater();
            }
            else if (t == typeof(IReportSheet) || t == typeof(ReportSheet))
            {
                if (null != args)
                {
                    var reportSheetArgs = args as ReportSheetConstructorArgs;
                    if (reportSheetArgs != null) return new ReportSheet(reportSheetArgs);
                }
                return new ReportSheet();
            }

            else if (typeof (IStringSerializer).Equals(t))
            {
                if (null == args)
                    return new StringSerializer();
                else
                    return new StringSerializer(args.ToString());
            }

            // A null t matches no branch and ends here. String concatenation turns null into an
            // empty name in the message.
            throw new NotSupportedException("Creation of Type: " + t + " is not supported.");
        }

        /// <summary>
        /// Every branch here needs args of its own specific constructor-args type. Null or
        /// mismatched args raise ArgumentException instead of producing a default instance.
        /// </summary>
        public IReportDesignable CreateObject(Type t, IConstructorArgs args)
        {
            // Both listed types produce an AnalyticalStructure built from the four fields of
            // AnalyticalStructureConstructorArgs.
            if (t == typeof(AnalyticalStructure) || t == typeof(AnalyticalStructureImpl))
            {
                if (args != null)
                {
                    var analyticalStructureArgs = args as AnalyticalStructureConstructorArgs;
                    if (analyticalStructureArgs != null)
                        return new AnalyticalStructure(
                            analyticalStructureArgs.RequestId,
                            analyticalStructureArgs.StructureItemId,
                            analyticalStructureArgs.StructureItemDesc,
                            analyticalStructureArgs.StructureItemValue);
                }
                // Reached when args is null or is not AnalyticalStructureConstructorArgs.
                throw new ArgumentException();
            }
            else if (t == typeof(IExcelParser) || t == typeof(ExcelParser))
            {
                if (args != null)
                {
                    var excelParserArgs = args as ExcelParserConstructorArgs;
                    if (excelParserArgs != null)
                        return new ExcelParser(excelParserArgs);
                }
                throw new ArgumentException();
            }
            else if (t == typeof(IWriteBackDataSet) || t == typeof(WriteBackDataSet))
            {
                if (args != null)
                {
                    var writeBackSheetArgs = args as WriteBackDataSetConstructorArgs;
                    if (writeBackSheetArgs != null)
                        return new WriteBackDataSet(writeBackSheetArgs);
                }
                throw new ArgumentException();
            }
            else if (t == typeof(IWriteBackRow) || t == typeof(WriteBackRow))
            {
                if (args != null)
                {
                    var writeBackRowArgs = args as WriteBackRowConstructorArgs;
                    if (writeBackRowArgs != null)
                        return new WriteBackRow(writeBackRowArgs);
                }
                throw new ArgumentException();
            }

            // Types outside the four handled above, including those only CreateSerializableObject
            // supports, are rejected here.
            throw new NotSupportedException("Creation of Type: " + t + " is not supported.");
        }
    }
}
