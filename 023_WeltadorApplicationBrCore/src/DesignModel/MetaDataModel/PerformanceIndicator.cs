/*
 * Records a performance rating for a source type: a source type plus two ratings, one for item
 * hints and one for joins, serialized as enum member names. The constructor and Exchange both
 * convert text to enum members by comparing against the members' names.
 */
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
    public class PerformanceIndicator : IReportSerializeable
    {
        public SourceType SourceType { get; private set; }
        public PerformanceIndicatorType ItemHintIndicator { get; set; }
        public PerformanceIndicatorType JoinIndicator { get; set; }

        public PerformanceIndicator(string sourceType)
        {
            // Only the DataMart and OnLine names are recognised; any other string leaves
            // SourceType at the enum's default value.
            if (sourceType == SourceType.DataMart.ToString())
            {
                SourceType = SourceType.DataMart;
            }
            else if (sourceType == SourceType.OnLine.ToString())
            {
                SourceType = SourceType.OnLine;
            }
        }

        public PerformanceIndicator()
        {
            
        }

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("Performance_Indicator");
            if (ser.WriteMode)
            {
                // All three values are written as member names, which the read branch compares
                // against.
                ser.Exchange("source_type", SourceType.ToString());
                ser.Exchange("item_hint_indicator", ItemHintIndicator.ToString());
                ser.Exchange("join_indicator", JoinIndicator.ToString());
            }
            else if (ser.ReadMode)
            {
                // The current value's name is passed as the fallback text for the exchange call;
                // text that matches neither name becomes __na rather than keeping the old value.
                string sourceType = ser.Exchange("source_type", SourceType.ToString());
                if (sourceType.Equals(SourceType.DataMart.ToString()))
                {
                    SourceType = SourceType.DataMart;
                }
                else if (sourceType.Equals(SourceType.OnLine.ToString()))
                {
                    SourceType = SourceType.OnLine;
                }
                else
                {
                    SourceType = SourceType.__na;
                }
                // Bad, Good and Normal are matched by exact name, and anything else becomes __na;
                // the join indicator below follows the same rule.
                string hintIndicator = ser.Exchange("item_hint_indicator", ItemHintIndicator.ToString());
                if (hintIndicator.Equals(PerformanceIndicatorType.Bad.ToString()))
                {
                    ItemHintIndicator = PerformanceIndicatorType.Bad;
                }
                else if (hintIndicator.Equals(PerformanceIndicatorType.Good.ToString()))
                {
                    ItemHintIndicator = PerformanceIndicatorType.Good;
                }
                else if (hintIndicator.Equals(PerformanceIndicatorType.Normal.ToString()))
                {
                    ItemHintIndicator = PerformanceIndicatorType.Normal;
                }
                else
                {
                    ItemHintIndicator = PerformanceIndicatorType.__na;
                }
                string joinIndicator = ser.Exchange("join_indicator", JoinIndicator.ToString());
                if (joinIndicator.Equals(PerformanceIndicatorType.Bad.ToString()))
                {
                    JoinIndicator = PerformanceIndicatorType.Bad;
                }
                else if (joinIndicator.Equals(PerformanceIndicatorType.Good.ToString()))
                {
                    JoinIndicator = PerformanceIndicatorType.Good;
                }
                else if (joinIndicator.Equals(PerformanceIndicatorType.Normal.ToString()))
                {
                    JoinIndicator = PerformanceIndicatorType.Normal;
                }
                else
                {
                    JoinIndicator = PerformanceIndicatorType.__na;
                }
            }
            ser.End("Performance_Indicator");
        }
    }
}
