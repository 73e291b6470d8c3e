/*
 * Keeps a tab control's page list limited to ElredorTabPage and links each page's error
 * notifications to the collection. Every add, insert, range-add and indexer-assign path hands the
 * page to the base collection and then subscribes newTab_ErrorStateChange to the page's internal
 * ErrorStateChange. Remove and the indexer setter unsubscribe pages that leave. A page raising
 * ErrorStateChange reaches newTab_ErrorStateChange, which passes it to OnErrorStateChanged and on
 * to this collection's own ErrorStateChange listeners.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Page collection that accepts only ElredorTabPage and forwards each page's ErrorStateChange with
    /// the page as sender.
    /// </summary>
    public class ElredorTabPageCollection : TabControl.TabPageCollection
    {
	  /// <summary>
	  /// Listeners get the tab page, not this collection, as sender, so one handler can tell which
	  /// page changed.
	  /// </summary>
	  internal event EventHandler ErrorStateChange;

	  private void OnErrorStateChanged(ElredorTabPage elredorTabPage, EventArgs e)
	  {
		 if (this.ErrorStateChange != null)
		 {
			this.ErrorStateChange(elredorTabPage, e);
		 }
	  }

	  /// <summary>
	  /// The 'as' cast gives null if the sender is not an ElredorTabPage; pages raise the event
	  /// with themselves as sender.
	  /// </summary>
	  private void newTab_ErrorStateChange(object sender, EventArgs e)
	  {
		 this.OnErrorStateChanged(sender as ElredorTabPage, e);
	  }

	  /// <summary>
	  /// The owner must be an ElredorTabControl, and it is passed straight to the base
	  /// TabPageCollection.
	  /// </summary>
	  public ElredorTabPageCollection(ElredorTabControl owner) :
		 base(owner)
	  {
	  }

	  /// <summary>
	  /// Cast throws InvalidCastException if the base list ever holds a page that is not an
	  /// ElredorTabPage.
	  /// </summary>
	  public new ElredorTabPage this[int index]
	  {
		  get
		  {
			  return (ElredorTabPage)base[index];
		  }
		  set
		  {
			  // The old page is read before the slot is overwritten so its handler can be removed
			  // afterwards. Removal with a fresh delegate works because delegates compare equal by
			  // target and method.
			  ElredorTabPage oldPage = base[index] as ElredorTabPage;
			  base[index] = value;
			  if (oldPage != null)
			  {
				  oldPage.ErrorStateChange -= new EventHandler(newTab_ErrorStateChange);
			  }
			  // If the same page is assigned to its own slot, it is unsubscribed and then
			  // subscribed again, so it ends up with exactly one handler.
			  value.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
		  }
	  }
	  /// <summary>
	  /// Used to Get TabPage from the Collection by name
	  /// </summary>
	  public new ElredorTabPage this[string key]
	  {
		 get
		 {
			return (ElredorTabPage)base[key];
		 }
	  }
	  public new void Add(string text)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Text = text;
		 // Subscribing after base.Add means a page the base collection rejects with an exception
		 // is never hooked up.
		 base.Add(pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Add(ElredorTabPage value)
	  {
		 base.Add(value);
		 value.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Add(TabPage value)
	  {
		 ElredorTabPage elredorTabPage = value as ElredorTabPage;
		 if (elredorTabPage != null)
		 {
			base.Add(elredorTabPage);
			elredorTabPage.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
		 }
		 else
		 {
			// Plain TabPage instances are refused so the indexers' casts to ElredorTabPage always
			// hold.
			throw new ArgumentException("ElredorTabPageCollection only accepts objects of type ElredorTabPage or subclasses thereof", "value");
		 }
	  }
	  public new void Add(string key, string text)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Text = text;
		 pt.Name = key;
		 base.Add(pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Add(string key, string text, int imageIndex)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Text = text;
		 pt.Name = key;
		 // The index refers to the owner's image list, as for a plain TabPage.
		 pt.ImageIndex = imageIndex;
		 base.Add(pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Add(string key, string text, string imageKey)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Text = text;
		 pt.Name = key;
		 pt.ImageKey = imageKey;
		 base.Add(pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  /// <summary>
	  /// add values to more than one tab page in TabCollection
	  /// </summary>
	  /// <param name="pages"></param>
	  public new void AddRange(ElredorTabPage[] pages)
	  {
		 // The base AddRange takes a TabPage array, so the pages are copied into one. Unlike the
		 // single-page overloads, each page is subscribed before the base call, and a null element
		 // throws at its subscription.
		 TabPage[] elredorTabPages = new TabPage[pages.Length];
		 for (int i = 0; i < pages.Length; i++)
		 {
			ElredorTabPage elredorTabPage = pages[i];
			elredorTabPage.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
			elredorTabPages[i] = elredorTabPage;
		 }
		 base.AddRange(elredorTabPages);
	  }
	  public new bool Contains(ElredorTabPage page)
	  {
		 // Typed overload that forwards to the base lookup.
		 return base.Contains(page);
	  }
	  public new int IndexOf(ElredorTabPage page)
	  {
		 return base.IndexOf(page);
	  }
	  public new void Insert(int index, string text)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Text = text;
		 // The page goes in at the given position; subscription follows the insert as in Add.
		 base.Insert(index, pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Insert(int index, ElredorTabPage tabPage)
	  {
		 base.Insert(index, tabPage);
		 tabPage.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Insert(int index, string key, string text)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Name = key;
		 pt.Text = text;
		 base.Insert(index, pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Insert(int index, string key, string text, int imageIndex)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Name = key;
		 pt.Text = text;
		 pt.ImageIndex = imageIndex;
		 base.Insert(index, pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }
	  public new void Insert(int index, string key, string text, string imageKey)
	  {
		 ElredorTabPage pt = new ElredorTabPage();
		 pt.Name = key;
		 pt.Text = text;
		 pt.ImageKey = imageKey;
		 base.Insert(index, pt);
		 pt.ErrorStateChange += new EventHandler(newTab_ErrorStateChange);
	  }

	  public new void Remove(ElredorTabPage value)
	  {
		 // Unsubscribing a page that was never subscribed does nothing, so removing an unknown
		 // page leaves no stray handler.
		 base.Remove(value);
		 value.ErrorStateChange -= new EventHandler(newTab_ErrorStateChange);
	  }
    }
}
