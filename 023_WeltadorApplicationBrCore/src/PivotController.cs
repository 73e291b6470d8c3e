/*
 * Exchanges only the pivot-table count inside a 'pivotdesigner' section of the report serializer;
 * the value returned by Exchange replaces the count that was passed in.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core
{
    public class PivotController
    {
        public static void Exchange(IReportSerializer ser)
        {
            ser.Start("pivotdesigner");           
            int pivotCount = BrDesignTemplate.Instance.ReportBook.PivotCollection.Count;
            pivotCount = ser.Exchange("PivotTableCount", pivotCount);
            try
            {
                ser.End("pivotdesigner");
            }
            catch (ReportException)
            {
                // A ReportException from End is swallowed. When reading, a count above zero then
                // sets BaPivotDetected.
                if (ser.ReadMode)
                {
                    if (pivotCount > 0)
                    {
                        BrDesignTemplate.Instance.BaPivotDetected = true;
                    }
                }
            }
        }
        
    }
}
