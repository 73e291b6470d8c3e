/*
 * Holds a fixed snapshot of a range slider's bounds and selected range as four doubles, all set in
 * the constructor. The Date properties read the same values as DateTime tick counts. Each rounds
 * to the nearest tick and falls back to a DateTime extreme when the rounded count is outside the
 * valid tick range.
 */
using System;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorRangeSliderChangedEventArgs: EventArgs
   {
      double maxValue;
      double minValue;
      double selectedMaxValue;
      double selectedMinValue;
      public ElredorRangeSliderChangedEventArgs(double minValue, double maxValue,double selectedMinValue, double selectedMaxValue)
      {
         this.minValue = minValue;
         this.maxValue = maxValue;
         this.selectedMinValue = selectedMinValue;
         this.selectedMaxValue = selectedMaxValue;
      }

      public double MaxValue
      {
         get {return maxValue;}
      }

      public double MinValue
      {
         get {return minValue;}
      }

      public double SelectedMaxValue
      {
         get {return selectedMaxValue;}
      }

      public double SelectedMinValue
      {
         get {return selectedMinValue;}
      }

      public DateTime MaxDate
      {
         get 
         { 
            // Example: 1.6 rounds to 2 ticks and gives a valid date. -5 is below
            // DateTime.MinValue.Ticks (0), so the check fails and DateTime.MaxValue is returned.
            long valueLong = (long)Math.Round(maxValue); 
            if ( valueLong >= DateTime.MinValue.Ticks && valueLong <= DateTime.MaxValue.Ticks)
               return new DateTime(valueLong);
            else
               return DateTime.MaxValue; 
         }
      }

      public DateTime MinDate
      {
         get 
         { 
            // Out-of-range lower values (MinDate, SelectedMinDate) fall back to DateTime.MinValue,
            // while upper values (MaxDate, SelectedMaxDate) fall back to DateTime.MaxValue.
            long valueLong = (long)Math.Round(minValue);
            if ( valueLong >= DateTime.MinValue.Ticks && valueLong <= DateTime.MaxValue.Ticks)
               return new DateTime(valueLong);
            else
               return DateTime.MinValue; 
         }
      }

      public DateTime SelectedMaxDate
      {
         get 
         { 
            long valueLong = (long)Math.Round(selectedMaxValue);
            if ( valueLong >= DateTime.MinValue.Ticks && valueLong <= DateTime.MaxValue.Ticks)
               return new DateTime(valueLong);
            else
               return DateTime.MaxValue; 
         }
      }

      public DateTime SelectedMinDate
      {
         get 
         { 
            long valueLong = (long)Math.Round(selectedMinValue);
            if ( valueLong >= DateTime.MinValue.Ticks && valueLong <= DateTime.MaxValue.Ticks)
               return new DateTime(valueLong);
            else
               return DateTime.MinValue; 
         }
      }
   }
}
