/*
 * Contract for a comparable, designable data set definition with a type, an enable flag, a cache
 * check, grouping fields, criteria, fields and a DataSource. FindPartners takes a list of
 * definitions and returns a list, handing the joining fields back through its ref argument as one
 * string or as a list. The MatchDataSet overloads test a single value, or a row with its join
 * fields and their indexes, against report parameter values.
 */
using System;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDataSetDefinitionGeneric : IComparable, IReportDesignable
    {
        /// <summary>
        /// Restates IComparable.CompareTo, so one implementation serves both interfaces.
        /// </summary>
        int CompareTo(object obj);
        int ExternalId { get; set; }
        bool Enabled { get; set; }
        bool IsCached();
        DatasetType Type { get; set; }
        double ExecutionTime { get; set; }
        string DatasetToSqlString();
        ICollection GroupBy { get; }
        bool HasParent { get; set; }
        bool GroupsBy(string group);
        ICriterias Criterias { get; }
        ArrayList GetDataSetGroupValues(string groupField);
        MetaDataItem GetDataItem(string id);
        ICollection<string> Fields { get; }
        void AddRow(object[] rowData);
        /// <summary>
        /// joinedBy is passed by ref, so the implementation can replace the caller's value, not
        /// just read it.
        /// </summary>
        List<IDataSetDefinitionGeneric> FindPartners(List<IDataSetDefinitionGeneric> list, ref string joinedBy);
        bool MatchDataSet(object value, Dictionary<string, ReportParameterValue> parameterValues);
        List<IDataSetDefinitionGeneric> FindPartners(List<IDataSetDefinitionGeneric> list, ref List<string> joinedBy);
        bool MatchDataSet(object[] rowData, List<string> joinedByFieldList, Hashtable joinedByListIndexes, Dictionary<string, ReportParameterValue> parameterValues);
        void DefineDatasets(ReportGeneratorBase gen, MetaDataItem[] fields);
        DataSource DataSource { get; }
    }
}
