/*
 * Stores a URL setting for a grid cell given by row and column, with an enabled flag, URL data and
 * a name. Exchange saves the row, column, flag and data but not UrlName; the single-argument
 * constructor sets the column to 0.
 */
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
    public class UrlItem:IReportSerializeable
    {
        public UrlItem()
        {
        }

        public UrlItem(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public UrlItem(int row)
        {
            Row = row;
            Column = 0;
        }

        public bool UrlEnabled { get; set; }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public string UrlData { get; set; }
        public string UrlName { get; set; }

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("url_item");
            Row = ser.Exchange("row", Row);
            Column = ser.Exchange("column", Column);
            UrlEnabled = ser.Exchange("url_enabled", UrlEnabled);
            UrlData = ser.Exchange("url_data", UrlData);
            ser.End("url_item");
        }
    }
}
