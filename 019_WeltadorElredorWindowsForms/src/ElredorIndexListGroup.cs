using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Summary description for ElredorIndexListChangedEventArgs.
  /// </summary>
  public class ElredorIndexListChangedEventArgs : EventArgs
  {
    public ElredorIndexListChangedEventArgs()
		{
		}
	}

  /// <summary>
  /// Summary description for ElredorIndexListRange.
  /// </summary>
  internal struct ElredorIndexListRange
  {
    /// <summary>
    /// Both bounds are item indexes; a range counts as empty when To is negative, whatever From
    /// holds.
    /// </summary>
    public int From, To;
    //---------------------------------------------------------------------------
    //-------------------------------------------------------- Constructor + Inits
    //---------------------------------------------------------------------------
    public ElredorIndexListRange(int from, int to)
    {
      this.From = from;
      this.To = to;
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------- Static Properties
    //---------------------------------------------------------------------------
    public static ElredorIndexListRange Empty
    {
      get
      {
        // Negative bounds mark a range that covers no item, so IsEmpty is true for this value.
        return new ElredorIndexListRange(-1, -1);
      }
    }
    //---------------------------------------------------------------------------
    //--------------------------------------------------------- Public Properties
    //---------------------------------------------------------------------------
    public bool IsEmpty
    {
      get
      {
        // Only To is tested, so a range with a valid From but a negative To still counts as empty.
        return this.To < 0;
      }
    }

  }

  /// <summary>
  /// Summary description for ElredorIndexListGroup.
  /// </summary>
  public class ElredorIndexListGroup
  {
    /// <summary>
    /// The owning list decides whether group selection is allowed, through its MultiSelect setting.
    /// </summary>
    private ElredorIndexList owner = null;
    internal ElredorIndexListRange Range;
    internal string GroupId;
    internal int SelectedCount;
    internal int ItemCount;
    private List<ElredorIndexListItem> children = new List<ElredorIndexListItem>();
    private string text;
    private string caption;
    private bool isSelected;
    //---------------------------------------------------------------------------
    //-------------------------------------------------------- Constructor + Inits
    //---------------------------------------------------------------------------
    internal ElredorIndexListGroup(ElredorIndexList owner, string text)
		{
      this.owner = owner;
      this.text = text;
      // Caption starts equal to Text and can later be changed on its own.
      this.caption = text;
    }
    internal List<ElredorIndexListItem> InternalChildren
    {
      get
      {
        return this.children;
      }
      set
      {
        this.children = value;
      }
    }
    //---------------------------------------------------------------------------
    //--------------------------------------------------------- Public Properties
    //---------------------------------------------------------------------------
    public ElredorIndexListItem[] Children
    {
      // Returns a copy, so callers cannot add or remove children through this array; a group with
      // no children gives an empty array, never null.
      get
      {
        ElredorIndexListItem[] items = new ElredorIndexListItem[0];
        if (this.children != null && this.children.Count > 0)
        {
          items = new ElredorIndexListItem[this.children.Count];
          this.children.CopyTo(items);
        }
        return items;
      }
    }
    public bool Selected
    {
      get
      {
        return this.isSelected;
      }
      set
      {
        // Nothing changes for an unchanged value, a group with no children, or an owner without
        // multi-select, so single-select lists cannot select a whole group at once.
        if (value != this.isSelected && this.children.Count > 0 && this.owner.MultiSelect)
        {
          this.isSelected = value;
          foreach (ElredorIndexListItem item in this.children)
            item.Selected = value;
          // SelectedCount is set to all or none here, because every child was just given the same
          // state.
          if (this.isSelected)
            this.SelectedCount = this.InternalChildren.Count;
          else
            this.SelectedCount = 0;
        }
      }
    }
    public string Text
    {
      get
      {
        return this.text;
      }
      set
      {
        this.text = value;
      }
    }
    public string Caption
    {
      get
      {
        return this.caption;
      }
      set
      {
        this.caption = value;
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------- Internal Methods
    //---------------------------------------------------------------------------
    internal int GetChildIndex(ElredorDataRow dataRow)
    {
      if (this.InternalChildren.Count > 0)
      {
        for (int i = 0; i < this.InternalChildren.Count; i++)
        {
          ElredorIndexListItem child = this.InternalChildren[i];
          // Children without a data row are skipped; the first match wins, so with duplicate rows
          // only the lowest index is returned.
          if (child.DataRow != null && child.DataRow.Equals(dataRow))
            return i;
        }
      }

      // -1 means no child holds the row, including when the group is empty.
      return -1;
    }
  }
}
