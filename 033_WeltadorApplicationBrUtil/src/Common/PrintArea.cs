/*
 * Describes a print area by its top-left cell and its address text, and orders areas by position.
 */
namespace Weltador.Application.Br.Util.Common
{
    using System;

    public class PrintArea : IComparable<PrintArea>
    {
        public int StartRow { get; set; }
        public int StartCol { get; set; }
        public string AddressNameRange { get; set; }

        /// <summary>
        /// Sorting puts areas top to bottom, then left to right within a row. AddressNameRange
        /// plays no part in the order.
        /// </summary>
        public int CompareTo(PrintArea other)
        {
            if (this.StartRow.CompareTo(other.StartRow) != 0)
            {
                return this.StartRow.CompareTo(other.StartRow);
            }
            return this.StartCol.CompareTo(other.StartCol);
        }
    }

}
