/*
 * Lazy singleton whose Clear empties the report sheets, fact maps and template structure requests
 * held by the shared design and system templates.
 */
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.Br.Core.Serialize
{
    public sealed class SerializingObjectStore
    {
        /// <summary>
        /// Lazy with default settings builds the instance once, on first access, even when several
        /// threads ask for it.
        /// </summary>
        private static readonly System.Lazy<SerializingObjectStore> Lazy = new System.Lazy<SerializingObjectStore>(() => new SerializingObjectStore());

        public static SerializingObjectStore Instance
        {
            get { return Lazy.Value; }
        }

        public void Clear()
        {
            BrDesignTemplate.Instance.ReportBook.ReportSheets.Clear();
            BrSystemTemplate.Instance.FactMaps.Clear();
            BrDesignTemplate.Instance.ReportBook.TemplateStructureRequests.Clear();
        }
    }
}
