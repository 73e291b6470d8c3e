/*
 * Bundles one design pivot table, fixed at construction and read-only afterwards, with an end-user
 * pivot table, worksheet and data-source string that callers fill in later through settable
 * properties. The class only stores these references and applies no checks or logic between them.
 */
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core
{
    public class NonBaDesignPivotHelper
    {
        IExcelPivotTable designPivot;
        IExcelPivotTable endUserPivot;
        IExcelWorksheet endUserSheet;
        string endUserDataSource;

        /// <summary>
        /// Only the design pivot is taken here; the end-user members stay null until a caller
        /// assigns them.
        /// </summary>
        public NonBaDesignPivotHelper(IExcelPivotTable designPivot)
        {
            this.designPivot = designPivot;
        }


        public IExcelPivotTable EndUserPivot
        {
            get
            {
                return endUserPivot;
            }

            set
            {
                endUserPivot = value;
            }
        }

        public IExcelPivotTable DesignPivot
        {
            get { return designPivot; }
        }

        public IExcelWorksheet EndUserWorksheet
        {
            get
            {
                return endUserSheet;
            }

            set
            {
                endUserSheet = value;
            }
        }

        public string EndUserDataSource
        {
            get
            {
                return endUserDataSource;
            }

            set
            {
                endUserDataSource = value;
            }
        }

    }
}
