/*
 * Read-only description of one object relation: a data source name, a parent frame, a current
 * frame and a list of child items. The children list is kept by reference, not copied, so later
 * changes by the caller show through Children. The initializers are overwritten by the
 * constructor, so null arguments give null properties.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ObjectRelationInfo
    {
        private string dataSource = String.Empty;
        private string parentFrame = String.Empty;
        private string currentFrame = String.Empty;
        private List<String> children = new List<String>();

        public ObjectRelationInfo(string datasource, string parentFrm, string currentFrm, List<String> childItems)
        {
            this.dataSource = datasource;
            this.parentFrame = parentFrm;
            this.currentFrame = currentFrm;
            this.children = childItems;
        }

        public string DataSource
        {
            get { return this.dataSource; }
        }

        public string ParentFrame
        {
            get { return this.parentFrame; }
        }

        public string CurrentFrame
        {
            get { return this.currentFrame; }
        }

        public List<String> Children
        {
            get { return this.children; }
        }
    }
}
