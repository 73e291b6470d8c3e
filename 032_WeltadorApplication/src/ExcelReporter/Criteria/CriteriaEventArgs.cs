using System;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;

namespace Weltador.Application.ExcelReporter.Criteria
{
    /// <summary>
    /// A class for the CriteriaEventArgs.
    /// </summary>
    public class CriteriaEventArgs : EventArgs
    {
        // The field.
        private ICriteriaRow criteriaRow;

        /// <summary>
        /// Constructs a new instance of the CriteriaEventArgs class.
        /// </summary>
        public CriteriaEventArgs(ICriteriaRow criteria)
        {
            // Keeps the row reference as passed. A null row is accepted without a check.
            this.criteriaRow = criteria;
        }
    }
}
