/*
 * Pairs an AiimJob with a deletion flag, and both can be read or replaced through properties after
 * construction.
 */
using Weltador.Application.AiimJobManagement;

namespace Weltador.Application.PlantDesign.Migration
{
    class ListViewItemData
    {
        private AiimJob aiimJob;
        /// <summary>
        /// The constructor leaves this at the bool default of false, and only the Deleted setter
        /// changes it.
        /// </summary>
        private bool isDeleted;
        
        public ListViewItemData(AiimJob aiimJob)
        {
            this.aiimJob = aiimJob;
        }

        public AiimJob Job
        {
            get { return aiimJob; }
            set { aiimJob = value; }
        }

        public bool Deleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }
    }
}
