using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public static class IElredorFrameworkControlExtensionMethods
    {
        /// <summary>
        /// Gets a list of IElredorFrameworkControls recursively in the given container containing Weltador runtime controls.
        /// </summary>
        /// <param name="contrainerControl">an SAL container control</param>
        /// <returns>A list of framework control containing weltador data-bound support controls</returns>
        public static List<IElredorFrameworkControl> GetFrameworkControlsInContainer(this Control contrainerControl)
        {
            // The result holds this level's framework controls in tab order first, then everything
            // found inside child controls; callers rely on that order.
            List<IElredorFrameworkControl> returnedList = new List<IElredorFrameworkControl>();
            List<IElredorFrameworkControl> directlyContainedControlsInOrder = new List<IElredorFrameworkControl>();
            List<IElredorFrameworkControl> recursivelyContainedControls = new List<IElredorFrameworkControl>();
            IElredorSalControlContainer salControlContainer = GetSalContainer(contrainerControl);
            // Children are visited in tab order so nested controls are appended in the same order
            // their containers appear.
            foreach (Control control in contrainerControl.Controls.OfType<Control>().OrderBy(ctrl => ctrl.TabIndex))
            {
                // Hidden controls are skipped together with everything inside them.
                if (control.Visible)
                {
                    if (control is IElredorFrameworkControl)
                    {
                        directlyContainedControlsInOrder.Add(control as IElredorFrameworkControl);
                    }
                    else
                    {
                        ElredorSalFrameworkControl salFrameworkControl;
                        // Plain controls count only when the nearest SAL container above maps them
                        // to a framework control.
                        if (salControlContainer != null && salControlContainer.TryGetSalFrameworkControl(control, out salFrameworkControl))
                        {
                            directlyContainedControlsInOrder.Add(salFrameworkControl);
                        }
                    }
                    // SAL has got this feature to decide whether to loop through the Controls collection 
                    // or to go for a custom control collection, in this case, the GroupBox is the SAL Component
                    if (control is IElredorFrameworkControlContainer && (control as IElredorFrameworkControlContainer).ContainerInfo.UseCustomControlCollection)
                    {
                        List<IElredorFrameworkControl> customControlCollection = (control as IElredorFrameworkControlContainer).GetCustomFrameworkControls();
                        if (customControlCollection != null)
                        {
                            recursivelyContainedControls.AddRange(customControlCollection);
                        }
                    }
                    else
                    {
                        // A child that does not supply its own collection is searched recursively,
                        // so depth is bounded only by the control tree.
                        recursivelyContainedControls.AddRange(control.GetFrameworkControlsInContainer());
                    }
                }
            }
            if (directlyContainedControlsInOrder.Count > 0)
            {
                // Re-sorted by tab index, which assumes every collected entry is a Control; a SAL
                // wrapper that is not one would throw here.
                returnedList.AddRange(directlyContainedControlsInOrder.OrderBy(ctrl => (ctrl as Control).TabIndex).ToList());
            }
            returnedList.AddRange(recursivelyContainedControls);
            return returnedList;
        }

        /// <summary>
        /// Starts from the control itself, so a SAL container returns itself; null when neither
        /// it nor any ancestor is one.
        /// </summary>
        private static IElredorSalControlContainer GetSalContainer(Control c)
        {
            Control control = c;
            while (control != null && !(control is IElredorSalControlContainer))
            {
                control = control.Parent;
            }

            return control as IElredorSalControlContainer;
        }

        /// <summary>
        /// Gets a string representing the context to embed a new container within, or to evaluate 
        /// a db command against.
        /// </summary>
        /// <param name="control">control to get context for. Context aware controls will always get context for context_2, context for other control will get context for context_3</param>
        /// <returns>The bas LU text if context is found; otherwise, an empty string.</returns>
        public static string GetContext(this Control control)
        {
            Control curr;
            Control lastTraversed = null;
            // A context-aware container answers for itself instead of asking its parent.
            if (control is IElredorFrameworkControlContainer && (control as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware)
            {
                //if the control asking for context is context aware, then return exactly that context.
                curr = control;
            }
            else
            {
                //else start from the parent and walk up looking for first Context Aware container
                if (control is ElredorSalFrameworkControl)
                {
                    // SAL wrappers are asked for their ControlParent rather than Parent to find
                    // where to start walking up.
                    curr = (control as ElredorSalFrameworkControl).ControlParent;
                }
                   
                else
                    curr = control.Parent;

                // Walks up until the first context-aware container, remembering the last control
                // passed so the top-level type can serve as a fallback.
                while (curr != null && (! (curr is IElredorFrameworkControlContainer) 
                    || (curr is IElredorFrameworkControlContainer && !(curr as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware)))
                {
                    lastTraversed = curr;
                    curr = curr.Parent;
                }    
            }
            // No context-aware ancestor: the outermost control's type name is used, or an empty
            // string when the control had no parent at all.
            if (curr == null)
            {

                // evaluate context for _3 as the containing container is not context aware
                return lastTraversed != null ? lastTraversed.GetType().ToString() : "";
            }
            // The found container decides the context text, given the original control.
            return (curr as IElredorFrameworkControlContainer).GetContext(control);
        }
        /// <summary>
        /// Gets a string representing the context to embed a new container within, or to evaluate 
        /// a db command against.
        /// </summary>
        /// <param name="frameworkControl">control to get context for. Context aware controls will always get context for context_2, context for other control will get context for context_3</param>
        /// <returns>The bas LU text if context is found; otherwise, an empty string.</returns>
        public static string GetContext(this IElredorFrameworkControl frameworkControl)
        {
            Control curr;
            Control lastTraversed = null;
            if (frameworkControl is IElredorFrameworkControlContainer && (frameworkControl as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware)
            {
                //if the control asking for context is context aware, then return exactly that context.
                curr = frameworkControl as Control;
            }
            else
            {
                //else start from the parent and walk up looking for first Context Aware container
                if (frameworkControl == null)
                    curr = null;
                else if (frameworkControl is ElredorSalFrameworkControl)
                {
                    curr = (frameworkControl as ElredorSalFrameworkControl).ControlParent;
                }
                else

                    curr = frameworkControl.Parent;

                while (curr != null && (!(curr is IElredorFrameworkControlContainer)
                    || (curr is IElredorFrameworkControlContainer && !(curr as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware)))
                {
                    lastTraversed = curr;
                    curr = curr.Parent;
                }
            }
            if (curr == null)
            {
                // evaluate context for _3 as the containing container is not context aware
                return lastTraversed != null ? lastTraversed.GetType().ToString() : "";
            }
            return (curr as IElredorFrameworkControlContainer).GetContext(frameworkControl as Control);
        }


        /// <summary>
        /// Gets an ordered list of the inheritance history of the control and where needed, their containers.
        /// All inheritance prior to an IElredorFrameworkControl is ignored. Further, after a IElredorFrameworkControlContainer other inheritance is ignored.
        /// </summary>
        /// <param name="frameworkControl">control to get context for.</param>
        /// <returns>The ordered list of inheritance built from top to the control in question.</returns>
        public static IList<string> GetBaseContext(this IElredorFrameworkControl frameworkControl)
        {
            Control curr;
            if (frameworkControl is IElredorFrameworkControlContainer && (frameworkControl as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware)
            {
                //if the control asking for context is context aware, then return exactly that context.
                curr = frameworkControl as Control;
            }
            else
            {
                //else start from the parent and walk up looking for first Context Aware container
                if (frameworkControl is ElredorSalFrameworkControl)
                {
                    curr = (frameworkControl as ElredorSalFrameworkControl).ControlParent;
                }

                else
                    curr = frameworkControl.Parent;

                while (curr != null && (!(curr is IElredorFrameworkControlContainer)
                    || (curr is IElredorFrameworkControlContainer && !(curr as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware)))
                {
                    curr = curr.Parent;
                }
            }
            // Returns null, not an empty list, when no context-aware container exists.
            if (curr == null)
            {
                // evaluate context for _3 as the containing container is not context aware
                return null;
            }
            var type = curr.GetType();
            // Looks the container type up in the application dictionary by full name to tell
            // customised from core features.
            var frameworkControlInfo = IElredorApplication.ElredorApplication.Dictionary.GetFeatureFromFullname(type.FullName);

            if(frameworkControlInfo == null)
            {
                // Unknown type: only its immediate base type name is returned.
                return new List<string>() { type.BaseType.FullName };
            }
            if (frameworkControlInfo.Assembly.IsCoreAssembly)
            {
                // Core features list their inherited types through reflection instead.
                return EnumContextsForType(type);
            }

            // Climbs base types until reaching one registered in a core assembly; if a base type
            // is not registered the loop ends at that type, and its base name is returned.
            while (frameworkControlInfo != null)
            {
                if (frameworkControlInfo.Assembly.IsCoreAssembly)
                {
                    break;
                }

                type = type.BaseType;
                frameworkControlInfo = IElredorApplication.ElredorApplication.Dictionary.GetFeatureFromFullname(type.FullName);


            }
            return new List<string>() { type.BaseType.FullName };
        }

        /// <summary>
        /// Enumerates the inherits using reflection
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>An ordered list of contexts beginning with the most general to the most specific.</returns>
        static IList<string> EnumContextsForType(Type type)
        {
            IList<string> contextHistory = new List<string>();

            // Collects base types from nearest to most general, stopping at the first one outside
            // "Weltador" assemblies or inside a "Weltador.Elredor." assembly, which is not added.
            // Example: A derives from B derives from a Elredor type gives [B].
            while (true)
            {

                type = type.BaseType;
                var assemblyName = type.Assembly.GetName().Name;
                if ((!assemblyName.StartsWith("Weltador")) || assemblyName.StartsWith("Weltador.Elredor."))
                {
                    break;
                }
                contextHistory.Add(type.FullName);
            }
            return contextHistory;
        }
    }
}
