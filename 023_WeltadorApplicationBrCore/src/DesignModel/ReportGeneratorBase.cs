/*
 * Collects the datasets of a report run keyed by their Id and mirrors the transaction datasets
 * into the execution template's shared cache. The constructor empties that cache, so each new
 * generator starts from a clean one. GetRepeaterCache builds a separate lookup from the design
 * template's repeaters, grouped by parent dataset, design row type and sheet name.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using System;
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel
{
    public class ReportGeneratorBase
    {
        protected Dictionary<int, IDataSet> mDataSets = new Dictionary<int, IDataSet>();
        /// <summary>
        /// Clearing the shared cache here discards any transaction datasets cached by an earlier
        /// generator.
        /// </summary>
        public ReportGeneratorBase()
        {
            BrExecutionTemplate.Instance.CachedDataSets.Clear();
        }

        public void Add(IDataSet set)
        {
            // A set whose Id is already present is ignored, so the first set added for an Id wins.
            if (!mDataSets.ContainsKey(set.Id))
            {
                mDataSets.Add(set.Id, set);
                // Only Transaction datasets go into the shared cache, and only when it has no
                // entry for that Id yet.
                if (set.Type == DatasetType.Transaction && !BrExecutionTemplate.Instance.CachedDataSets.ContainsKey(set.Id))
                {
                    BrExecutionTemplate.Instance.CachedDataSets.Add(set.Id, set);
                }
            }
        }

        public Dictionary<int, IDataSet> Datasets
        {
            get { return mDataSets; }
        }

        /// <summary>
        /// The lookup is rebuilt on every call, from entries whose keys are cast to parent dataset
        /// ids and whose values are cast to lists of repeaters; an entry of any other type makes a
        /// cast throw.
        /// </summary>
        public Dictionary<Tuple<int, int, string>, List<IDesignSectionRepeater>> GetRepeaterCache()
        {
            var repeaterCache = new Dictionary<Tuple<int, int, string>, List<IDesignSectionRepeater>>();
            foreach (System.Collections.DictionaryEntry d in BrDesignTemplate.Instance.DatasetRepeaters)
            {
                int parentDsId = (int)d.Key;
                foreach (IDesignSectionRepeater rep in (System.Collections.ArrayList)d.Value)
                {
                    AddRepeaterToCache(new Tuple<int, int, string>(parentDsId, (int)rep.DesignRow.DesignType, rep.ReportSheet.SheetName), rep, ref repeaterCache);
                }
            }

            return repeaterCache;
        }

        /// <summary>
        /// Repeaters sharing a key, e.g. dataset 3, the same design type and the same sheet, are
        /// appended to one list in enumeration order; the first one creates the list.
        /// </summary>
        private void AddRepeaterToCache(Tuple<int, int, string> key, IDesignSectionRepeater rep, ref Dictionary<Tuple<int, int, string>, List<IDesignSectionRepeater>> repeaterCache)
        {
            if (repeaterCache.ContainsKey(key))
            {
                repeaterCache[key].Add(rep);
            }
            else
            {
                List<IDesignSectionRepeater> tmpList = new List<IDesignSectionRepeater>();
                tmpList.Add(rep);
                repeaterCache.Add(key, tmpList);
            }
        }

    }
}
