/*
 * Empties a tool strip item collection or a list of menu items and disposes every item removed.
 * Each overload copies the items to an array and clears the source before disposing, so no
 * disposal runs while the collection is being changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
	public static class ToolStripDisposeUtil
	{
		public static void ClearAndDisposeItems(ToolStripItemCollection items)
		{
			var disposable = new ToolStripItem[items.Count];
			items.CopyTo(disposable, 0);
			items.Clear();

			foreach (IDisposable d in disposable)
			{
				// A menu item's Command is cleared before it is disposed; the list overload below
				// disposes without this step.
				if (d is ElredorToolStripMenuItem)
				{
					(d as ElredorToolStripMenuItem).Command = null;
				}
				d.Dispose();
			}
		}

		public static void ClearAndDisposeItems(IList<ElredorToolStripMenuItem> items)
		{
			var disposable = new ElredorToolStripMenuItem[items.Count];
			items.CopyTo(disposable, 0);
			items.Clear();

			foreach (var d in disposable)
			{
				d.Dispose();
			}
		}
	}
}
