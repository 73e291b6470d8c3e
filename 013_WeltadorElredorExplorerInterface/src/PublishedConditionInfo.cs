/*
 * Declares a plain EventArgs delegate for static reference publication events.
 */
using System;


namespace Weltador.Elredor.Explorer.Interfaces
{
   public delegate void StaticReferencePublishedEvent(object sender, EventArgs e);
}
