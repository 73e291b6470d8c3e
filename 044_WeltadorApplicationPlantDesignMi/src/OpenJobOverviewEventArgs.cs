/*
 * Wraps an AiimJobTable passed to the constructor and exposes it through JobTable, which has no
 * setter, so the field keeps that value.
 */
using Weltador.Application.AiimJobManagement;

namespace Weltador.Application.PlantDesign.Migration
{
    public class OpenJobOverviewEventArgs
    {
        private AiimJobTable jobs;

        public AiimJobTable JobTable
        {
            get { return jobs; }
        }

        public OpenJobOverviewEventArgs(AiimJobTable jobs)
        {
            this.jobs = jobs;
        }
    }
}
