/*
 * A Component whose container constructor adds the instance to the given container and rejects
 * null with ArgumentNullException; the parameterless constructor registers nothing.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
    public class ElredorLocalizedComponent : Component
    {
        public ElredorLocalizedComponent()
            : base()
        { }

        public ElredorLocalizedComponent(IContainer container)
            : this()
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            container.Add(this);
        }
    }
}
