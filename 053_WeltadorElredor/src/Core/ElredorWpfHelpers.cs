/*
 * Tears down a WPF element hosted in a Windows Forms ElementHost and clears data bindings from its
 * element trees. DisposeElementHost unhooks the child's size handler and calls ClearBindings,
 * which walks the visual tree and then the logical tree, checking each node through
 * EnumerateBindings. It then disposes the child, the child's parent and the host. GetLocation
 * separately maps an element's top-left corner into its parent's coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace Weltador.Elredor.Core
{
  /// <summary>
  /// This utility functions are services to ELREDOR Component Development projects handling WPF elements
  /// </summary>
  public sealed class ElredorWpfHelpers
  {
    private ElredorWpfHelpers()
    {

    }

    public static void DisposeElementHost(ElementHost elementHost)
    {
      if (elementHost != null)
      {
        FrameworkElement childFrameworkElement = elementHost.Child as FrameworkElement;

        if (childFrameworkElement != null)
        {
          // The handler is rebuilt by name from a method on the host instance, and removal matches
          // a delegate with the same target and method.
          childFrameworkElement.SizeChanged -= (SizeChangedEventHandler)Delegate.CreateDelegate(typeof(SizeChangedEventHandler), elementHost, "childFrameworkElement_SizeChanged");

          ClearBindings(childFrameworkElement);

          if (childFrameworkElement is IDisposable)
          {
            (childFrameworkElement as IDisposable).Dispose();
          }

          if (childFrameworkElement.Parent != null)
          {
            IDisposable parent = childFrameworkElement.Parent as IDisposable;
            parent.Dispose();
            parent = null;
          }
        }

        elementHost.Child = null;
        elementHost.Dispose();
        elementHost.Parent = null;
        elementHost = null;
      }
    }

    private static void ClearBindings(DependencyObject root)
    {
      // Both trees are walked because visual and logical children can differ; for example,
      // template parts appear only in the visual tree.
      ClearAllBindingsVisual(root);
      ClearAllBindingsLogical(root);
    }

    private static void ClearAllBindingsVisual(DependencyObject current)
    {
      // Failures are swallowed per node, so one element that throws does not stop the walk. A
      // failure while reading children ends only that branch.
      try
      {
        if (EnumerateBindings(current).Count() > 0)
        {
          BindingOperations.ClearAllBindings(current);
        }
      }
      catch (Exception)
      {
      }

      try
      {
        int childrenCount = VisualTreeHelper.GetChildrenCount(current);

        for (int i = 0; i < childrenCount; i++)
        {
          DependencyObject child = VisualTreeHelper.GetChild(current, i);
          ClearAllBindingsVisual(child);
        }
      }
      catch (Exception)
      {
      }
    }

    private static void ClearAllBindingsLogical(DependencyObject current)
    {
      try
      {
        if (EnumerateBindings(current).Count() > 0)
        {
          BindingOperations.ClearAllBindings(current);
        }
      }
      catch (Exception)
      {
      }

      try
      {
        // LogicalTreeHelper can return children that are not DependencyObjects, such as plain
        // strings, and these are skipped.
        foreach (object child in LogicalTreeHelper.GetChildren(current))
        {
          if (child is DependencyObject)
          {
            ClearAllBindingsLogical((DependencyObject)child);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Lazily yields the binding behind each data-bound local value. A BindingExpression gives its
    /// Binding, a MultiBindingExpression gives its MultiBinding, and any other bound expression
    /// gives null, so callers that count the results still see every bound property.
    /// </summary>
    private static IEnumerable<BindingBase> EnumerateBindings(DependencyObject element)
    {
      if (element == null)
      {
        throw new ArgumentNullException("element");
      }

      var localValueEnumerator = element.GetLocalValueEnumerator();

      while (localValueEnumerator.MoveNext())
      {
        var entry = localValueEnumerator.Current;

        if (!BindingOperations.IsDataBound(element, entry.Property))
          continue;

        if (entry.Value is BindingExpression)
        {
          var binding = (entry.Value as BindingExpression).ParentBinding;
          yield return binding;
          continue;
        }

        if (entry.Value is MultiBindingExpression)
        {
          var binding = (entry.Value as MultiBindingExpression).ParentMultiBinding;
          yield return binding;
          continue;
        }

        yield return null;
      }
    }

    public static Point GetLocation(FrameworkElement element)
    {
      // Maps point (0,0) of the element through the transform to its logical parent, which gives
      // its offset there; for example, an element drawn 10 right and 5 down of its parent returns
      // (10,5).
      GeneralTransform transformToContainer = element.TransformToAncestor((Visual)element.Parent);
      return transformToContainer.Transform(new Point(0, 0));
    }
  }
}
