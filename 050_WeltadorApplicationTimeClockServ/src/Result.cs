/*
 * Holds one company and employee id pair, which the card file lookups build for each matching
 * line, plus a list type for such pairs.
 */
using System.Collections.Generic;

namespace Weltador.Application.TimeClockServices
{
    public class Result
    {
        public string CompanyID { get; set; }

        public string EmployeeID { get; set; }

        public Result(string companyId, string employeeId)
        {
            CompanyID = companyId;
            EmployeeID = employeeId;
        }
    }

    public class ResultList : List<Result>
    {
        public ResultList()
            : base()
        {
        }
    }
}
