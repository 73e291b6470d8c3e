/*
 * Designer-ready data set base: it can register itself with a component container, and it keeps
 * its table collection out of designer code serialization.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Data.Typed
{
    public class ElredorTypedDataSetBase : ElredorDataSet
    {

        /// <summary>
        /// The parameterless constructor runs first, then a null container is rejected before the
        /// set adds itself to the container.
        /// </summary>
        public ElredorTypedDataSetBase(IContainer container)
            : this()
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            container.Add(this);
        }

        public ElredorTypedDataSetBase() : base()
        {
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ElredorDataTableCollection Tables
        {
            get => base.Tables;
        }
    }
}
