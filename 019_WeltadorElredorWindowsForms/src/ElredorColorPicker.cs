/*
 * ElredorColorPicker is a drop-down list of colour swatches, each stored as an int ARGB value and
 * painted by the owner-draw handler. A default set of base and grey colours is added when the
 * control is created at run time, unless items were already supplied through SetCustomColors.
 * SelectedColor reads the selected item when one exists and otherwise falls back to the stored
 * field. Its setter stores the colour and then tries to select a matching item.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Windows.Forms
{
   using Weltador.Elredor.ThemeManager;
   using System.Windows.Forms;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.ComponentModel;

   public class ElredorColorPicker : ComboBox
   {
      private Color selectedColor = Color.Gray;

      [DefaultValue(typeof(Color), "Gray")]
      public Color SelectedColor
      {
         get
         {
            // With no selection, the getter returns the last assigned colour; otherwise it returns
            // the item's colour, which may differ from what was assigned.
            if (SelectedItem == null)
               return selectedColor;
            else
               return Color.FromArgb((int)SelectedItem);
         }

         set
         {
            selectedColor = value;
            SetSelectedColor();
         }
      }

      public ElredorColorPicker()
      {
         InitializeComponent();
         // Owner-draw mode is what makes OnDrawItem run, and DropDownList prevents typed text.
         this.DrawMode = DrawMode.OwnerDrawFixed;
         this.DropDownStyle = ComboBoxStyle.DropDownList;
         this.AutoCompleteMode = AutoCompleteMode.None;
      }

      protected override void OnCreateControl()
      {
         // Defaults are added only when the list is empty, so colours set earlier through
         // SetCustomColors are kept.
         if (!this.DesignMode && Items.Count == 0)
         {
            AddWELTADORColors();
            AddGrayScaleColors();

            SetSelectedColor();
         }

         base.OnCreateControl();
      }
  
      private void SetSelectedColor()
      {
         if (Items.Count > 0)
         {
            // Index 0 is selected first as the fallback when no item matches. For example, the
            // default Gray is not in the default list (Silver has a different ARGB), so the first
            // colour stays selected and SelectedColor then returns that colour.
            this.SelectedIndex = 0;

            foreach (int argb in Items)
            {
               if (argb == selectedColor.ToArgb())
               {
                  this.SelectedItem = argb;
                  break;
               }
            }
         }
      }

      public void SetCustomColors(Color[] colorRange)
      {
         // This clears the current selection and does not select anything new, so SelectedColor
         // falls back to the stored field until an item is selected.
         Items.Clear();

         foreach (Color color in colorRange)
            Items.Add(color.ToArgb());
      }

      private void AddWELTADORColors()
      {
         Items.AddRange(new object[] {
                                              ElredorColors.ReadOnlyControlText.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Red.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Dark_Orange.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Orange.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Yellow.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Light_Green.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Green.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Dark_Green.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Light_Blue.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Blue.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Dark_Blue.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Light_Purple.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Purple.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Light_Pink.ToArgb(),
                                              ElredorBaseColors.WELTADOR_Pink.ToArgb()
                                          });
      }

      private void AddGrayScaleColors()
      {
         Items.AddRange(new object[] {
                                              Color.Black.ToArgb(),
                                              Color.White.ToArgb(),
                                              Color.Silver.ToArgb()
                                          });
      }

      protected override void OnDrawItem(DrawItemEventArgs e)
      {

         if (e.Index > -1)
         {
            e.DrawBackground();

            Rectangle rect = e.Bounds;
            // The swatch is inset 2 pixels from the top and shortened by 5, so an 18-pixel item
            // gives a 13-pixel swatch with space left for its border.
            Rectangle colorRect = new Rectangle(rect.Left, e.Bounds.Top + 2, e.Bounds.Width - 1, e.Bounds.Height - 5);

            // An item equal to int.MinValue gets only its background and focus rectangle, with no
            // swatch.
            if ((int)Items[e.Index] != int.MinValue)
            {
               Color color = Color.FromArgb((int)Items[e.Index]);

               // ARGB 0, which is fully transparent black and equal to Color.Empty's value, is
               // drawn as a checkerboard so it stays visible.
               if (color.ToArgb() == Color.Empty.ToArgb())
               {
                  using (HatchBrush distroBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
                     e.Graphics.FillRectangle(distroBrush, colorRect);
               }
               else
               {
                  using (Brush bg = new SolidBrush(color))
                     e.Graphics.FillRectangle(bg, colorRect);
               }

               // The border is drawn only on items that are not selected, in the item's foreground
               // colour.
               if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
               {
                  using (Pen pen = new Pen(e.ForeColor))
                     e.Graphics.DrawRectangle(pen, colorRect);
               }
            }

            e.DrawFocusRectangle();
         }

         base.OnDrawItem(e);
      }


      private void InitializeComponent()
      {
         this.SuspendLayout();
         // ElredorColorPicker
         this.MaximumSize = new System.Drawing.Size(300, 20);
         this.Size = new System.Drawing.Size(138, 21);
         this.ResumeLayout(false);

      }
   }
}
