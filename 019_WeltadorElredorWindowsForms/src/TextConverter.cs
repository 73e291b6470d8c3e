/*
 * Turns free text typed into a date field into a DateTime. It accepts explicit dates and times,
 * day and month names, relative keywords such as today or next week, single-letter shortcuts, and
 * +n/-n day offsets. ConvertText is the entry point. It expands shortcuts and maps a localized
 * keyword back to its English word. Then it tries explicit date/time parsing before falling back
 * to keyword and offset handling. The two string arrays built by RefreshValueArrays share indexes,
 * so a localized keyword and its English form sit at the same position. Each call records in
 * ValidComponent what was recognized, and IsDateTimeNull decides whether offsets count from today
 * or from the supplied date.
 */
using System;
using System.Globalization;
using System.Collections;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;
using Weltador.Elredor;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms;


namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// The TextConverter class is a utility class used to convert text enteres by the user to
   /// a proper DateTime value that could be displayed in the given format in the drop down.
   /// Cannot handle special case months : Could be pont of confusion with days.
   /// </summary>
	public class TextConverter 
	{
      private DateTime currentDateTime;
      /// <summary>
      /// Localized keywords read from resources. Index i holds the translation of actualvalues[i],
      /// and both arrays have MONTH_INDEX_STOP + 1 slots, indexes 0 to 40.
      /// </summary>
      private string[] translatedValues;
      private string[] actualvalues;
      /// <summary>
      /// Which part of the last ConvertText input was recognized; None also marks input that could
      /// not be understood.
      /// </summary>
      private ValidField validComponent = ValidField.None;
      /// <summary>
      /// When true, +n/-n offsets count from today; when false, they count from the date passed to
      /// ConvertText.
      /// </summary>
      private bool isDateTimeNull = true;

      /// <summary>
      /// Inclusive bounds of the twelve month names in both arrays, indexes 29 to 40. IsValidEntry
      /// skips this range, so month names go to explicit date parsing instead of keyword handling.
      /// </summary>
      const int MONTH_INDEX_START = 29;
      const int MONTH_INDEX_STOP = 40;

      internal bool showErrorMessages = true;
      public TextConverter()
      {
         InitializeTextConverter();
      }

      /// <summary>
      /// Rebuilds both arrays from scratch, re-reading every resource string. Order matters: each
      /// index must mean the same thing in both arrays, because ReplaceTranslatedTextWithEnglish
      /// swaps text by the shared index.
      /// </summary>
      internal void RefreshValueArrays()
      {
         translatedValues = new string[MONTH_INDEX_STOP+1];
         actualvalues = new string[MONTH_INDEX_STOP + 1];
         translatedValues[ 0 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdaySunday;
         translatedValues[ 1 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayMonday;
         translatedValues[ 2 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayTuesday;
         translatedValues[ 3 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayWednesday;
         translatedValues[ 4 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayThursday;
         translatedValues[ 5 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayFriday;
         translatedValues[ 6 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdaySaturday;
         translatedValues[ 7 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastSunday;
         translatedValues[ 8 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastMonday;
         translatedValues[ 9 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastTuesday;
         translatedValues[ 10 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastWednesday;
         translatedValues[ 11 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastThursday;
         translatedValues[ 12 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastFriday;
         translatedValues[ 13 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastSaturday;
         translatedValues[ 14 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextSunday;
         translatedValues[ 15 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextMonday;
         translatedValues[ 16 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextTuesday;
         translatedValues[ 17 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextWednesday;
         translatedValues[ 18 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextThursday;
         translatedValues[ 19 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextFriday;
         translatedValues[ 20 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextSaturday;
         translatedValues[ 21 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Now;
         translatedValues[ 22 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Today;
         translatedValues[ 23 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Tomorrow;
         translatedValues[ 24 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Yesterday;
         translatedValues[ 25 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastWeek;
         translatedValues[ 26 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextWeek;
         translatedValues[ 27 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LastMonth;
         translatedValues[ 28 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.NextMonth;
         translatedValues[ MONTH_INDEX_START ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthJanuary;
         translatedValues[ 30 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthFebruary;
         translatedValues[ 31 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthMarch;
         translatedValues[ 32 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthApril;
         translatedValues[ 33 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthMay;
         translatedValues[ 34 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthJune;
         translatedValues[ 35 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthJuly;
         translatedValues[ 36 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthAugust;
         translatedValues[ 37 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthSeptember;
         translatedValues[ 38 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthOctober;
         translatedValues[ 39 ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthNovember;
         translatedValues[ MONTH_INDEX_STOP ] = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.MonthDecember;
                                                   
         actualvalues[0] = "Sunday";
         actualvalues[1] = "Monday";
         actualvalues[2] = "Tuesday";
         actualvalues[3] = "Wednesday";
         actualvalues[4] = "Thursday";
         actualvalues[5] = "Friday";
         actualvalues[6] = "Saturday";
         actualvalues[7] = "Last Sunday";
         actualvalues[8] = "Last Monday";
         actualvalues[9] = "Last Tuesday";
         actualvalues[10] = "Last Wednesday";
         actualvalues[11] = "Last Thursday";
         actualvalues[12] = "Last Friday";
         actualvalues[13] = "Last Saturday";
         actualvalues[14] = "Next Sunday";
         actualvalues[15] = "Next Monday";
         actualvalues[16] = "Next Tuesday";
         actualvalues[17] = "Next Wednesday";
         actualvalues[18] = "Next Thursday";
         actualvalues[19] = "Next Friday";
         actualvalues[20] = "Next Saturday";
         actualvalues[21] = "Now";
         actualvalues[22] = "Today";
         actualvalues[23] = "Tomorrow";
         actualvalues[24] = "Yesterday";
         actualvalues[25] = "Last Week";
         actualvalues[26] = "Next Week";
         actualvalues[27] = "Last Month";
         actualvalues[28] = "Next Month";
         actualvalues[MONTH_INDEX_START] = "January";
         actualvalues[30] = "February";
         actualvalues[31] = "March";
         actualvalues[32] = "April";
         actualvalues[33] = "May";
         actualvalues[34] = "June";
         actualvalues[35] = "July";
         actualvalues[36] = "August";
         actualvalues[37] = "September";
         actualvalues[38] = "October";
         actualvalues[39] = "November";
         actualvalues[MONTH_INDEX_STOP] = "December";
      }

      private void InitializeTextConverter()
      {
         RefreshValueArrays();
      }


      //
      // Properties

      private DateTime CurrentDateTime
      {
         get{ return currentDateTime; }
         set{ currentDateTime = value; }
      }

      /// <summary>
      /// Written by every ConvertText call, so it always describes the most recent conversion.
      /// </summary>
      internal ValidField ValidComponent
      {
         get{ return validComponent; }
         set{ validComponent = value; }
      }

      internal bool IsDateTimeNull   
      {
         get{ return isDateTimeNull; }
         set{ isDateTimeNull = value; }
      }

      /// <summary>
      /// Returns a copy, so callers cannot change the lookup table. It fills the arrays first if
      /// they have not been built yet.
      /// </summary>
      internal string[] TranslatedValues   
      {
         get
         {
            if ( translatedValues == null )
               InitializeTextConverter();
            string[] valueArray = new string[translatedValues.Length];
            Array.Copy( translatedValues, valueArray, translatedValues.Length );
            return valueArray;
         }
      }


      /// <summary>
      /// Parses the text input.
      /// </summary>
      /// <param name="userTextDate"></param>
      /// <param name="userTextTime"></param>
      /// <param name="currentDate"></param>
      /// <returns></returns>
      public DateTime ConvertText( string userTextDate, string userTextTime, DateTime currentDate )
      {      
         // Carries the day count parsed from +n/-n text into ParseUserText; it stays 0 for keyword
         // input.
         int tmpIndex = 0;
         ValidField successFactor = ValidField.None;
         DateTime results = DateTime.Today;

         CurrentDateTime = currentDate;

         // Shortcuts are expanded before translation, so a lone t, n or y becomes today, now or
         // yesterday. The replacement step then lowercases the text and collapses repeated spaces.
         userTextDate = CompleteText( userTextDate );
         userTextDate = ReplaceTranslatedTextWithEnglish( userTextDate.Trim() );

         // Explicit date/time parsing runs only for text that is neither an offset (leading + or
         // -) nor a known keyword. Month names are not counted as keywords here, so text such as a
         // month and a day is parsed as a date.
         if (userTextDate.IndexOf("+") != 0 && userTextDate.IndexOf("-") != 0 && !IsValidEntry(userTextDate))
            results = ParseEnteredDateTime(ref successFactor, userTextDate, userTextTime);

         // ParseEnteredDateTime marks failure with DateTime.MaxValue and time-only input with a
         // date in year 9999, so both fall through to keyword handling. Only results carrying a
         // real date return here, and they keep any parsed time.
         if (successFactor != ValidField.None && results.Year != 9999 )
         {
            if ( successFactor == ValidField.Date )
               ValidComponent = ValidField.Date;
            if ( successFactor == ValidField.Time )
               ValidComponent = ValidField.Time;
            if ( successFactor == ValidField.DateTime )
               ValidComponent = ValidField.DateTime;
            if ( successFactor == ValidField.None )
               ValidComponent = ValidField.None;

            return results;
         }

         int value = 0;

         // Offset input: "+ 3" and "+3" both give tmpIndex 3, because the part after the sign is
         // trimmed. On success the text becomes the marker "date offset", which ParseUserText
         // switches on.
         if( userTextDate.IndexOf("+") == 0 )
         {
            string offsetText = userTextDate.Substring( userTextDate.IndexOf("+") + 1 );
            if( int.TryParse( offsetText.Trim(), out value ) )
               userTextDate = "date offset";
            
            else
            {
               System.Console.WriteLine("ConvertText:Error parsing input text.");
               userTextDate = "Invalid offset";
            }

            // TryParse leaves value at 0 on failure, so an invalid offset also leaves tmpIndex at
            // 0.
            tmpIndex = value;
         }
         else if( userTextDate.IndexOf("-") == 0 )
         {
            string offsetText = userTextDate.Substring(userTextDate.IndexOf("-") + 1);
            if( int.TryParse( offsetText.Trim(), out value ) )
            {   
               tmpIndex = value;
               userTextDate = "date offset";
               // Negated so that "-2" yields tmpIndex -2, two days back.
               tmpIndex = -tmpIndex;
            }
            else
            {
               System.Console.WriteLine("ConvertText:Error parsing input text.");
               tmpIndex = 0;
               userTextDate = "Invalid offset";
            }
         }

         // An invalid offset skips keyword parsing and is reported as DateTime.MinValue with
         // ValidComponent None.
         if( userTextDate != "Invalid offset" )
            results = ParseUserText (userTextDate, currentDate, tmpIndex);
         else
         {
            ValidComponent = ValidField.None;
            results = DateTime.MinValue;
         }

         // ParseUserText returns MinValue for text it does not recognize, so this sets the final
         // ValidComponent for every keyword and offset path.
         if (results != DateTime.MinValue && results.Year != 9999)
            ValidComponent = ValidField.DateTime;
         else
            ValidComponent = ValidField.None;

         // The date part comes from the parsed result, but the clock time is always copied from
         // currentDate. For a failed parse this gives MinValue's date with that time.
         results = new DateTime(results.Year, results.Month, results.Day, currentDate.Hour, currentDate.Minute, currentDate.Second);

         return results;
      }


      /// <summary>
      /// Maps days, 1 for Sunday to 7 for Saturday, to a date in the current Sunday-to-Saturday
      /// week by subtracting today's position. Example: on a Wednesday (position 4), days 2 gives
      /// Today - 2, the Monday just past, and days 6 gives Today + 2. HandleNextLast passes values
      /// shifted by 7 to land in the neighbouring week.
      /// </summary>
      private DateTime GetDayOfWeek( int days )
      {
         Calendar Cal = CultureInfo.InvariantCulture.Calendar;

         DateTime currentDay = DateTime.Now;
         switch( currentDay.DayOfWeek )
         {
            case DayOfWeek.Sunday:
               return Cal.AddDays(DateTime.Today, days - 1);
            case DayOfWeek.Monday:
               return Cal.AddDays(DateTime.Today, days - 2);
            case DayOfWeek.Tuesday:
               return Cal.AddDays(DateTime.Today, days - 3);
            case DayOfWeek.Wednesday:
               return Cal.AddDays(DateTime.Today, days - 4);
            case DayOfWeek.Thursday:
               return Cal.AddDays(DateTime.Today, days - 5);
            case DayOfWeek.Friday:
               return Cal.AddDays(DateTime.Today, days - 6);
            case DayOfWeek.Saturday:
               return Cal.AddDays(DateTime.Today, days - 7);
         }
         return DateTime.MinValue;
      }

      /// <summary>
      /// Resolves keyword and offset text. Only the first space splits the text, so "next week"
      /// gives head "next " and tail " week". Either order, such as "next monday" or "monday next",
      /// is recognized.
      /// </summary>
      private DateTime ParseUserText (string userTextDate, DateTime currentDate, int Interval)
      {  
         string offset = "";
         string dateText = "";
         if( userTextDate.IndexOf(" ") > -1 )
         {
            // head keeps the trailing space and tail the leading space; both are trimmed before
            // every comparison.
            string head = userTextDate.Substring(0, userTextDate.IndexOf(" ") + 1);
            string tail = userTextDate.Substring(userTextDate.IndexOf(" "));

            if (ElredorString.EqualsIgnoreCase(head.Trim(), "last") || ElredorString.EqualsIgnoreCase(head.Trim(), "next"))
            {
               offset = head;
               dateText = tail;
            }
            // This test runs after the head test, so when both words are last or next, the tail is
            // taken as the offset.
            if (ElredorString.EqualsIgnoreCase(tail.Trim(), "last") || ElredorString.EqualsIgnoreCase(tail.Trim(), "next"))
            {
               offset = tail;
               dateText = head;
            }
         }

          Calendar Cal = CultureInfo.InvariantCulture.Calendar;

         // Text containing a last/next word goes to HandleNextLast; any other text must match a
         // whole keyword below.
         if (ElredorString.EqualsIgnoreCase(offset.Trim(), "last") || ElredorString.EqualsIgnoreCase(offset.Trim(), "next"))
             return HandleNextLast(userTextDate, offset, dateText);


            switch( userTextDate.ToLower().Trim() )
            {
               case "today":
                  return DateTime.Today;
               // "now" gives midnight like "today"; ConvertText later copies the time of day from
               // currentDate anyway.
               case "now":
                  return DateTime.Today;
               case "tomorrow":
                  return Cal.AddDays(DateTime.Today, 1);
               case "yesterday":
                  return Cal.AddDays(DateTime.Today, -1);
               case "sunday":
                  return GetDayOfWeek(1);
               case "monday":
                  return GetDayOfWeek(2);
               case "tuesday":
                  return GetDayOfWeek(3);
               case "wednesday":
                  return GetDayOfWeek(4);
               case "thursday":
                  return GetDayOfWeek(5);
               case "friday":
                  return GetDayOfWeek(6);
               case "saturday":
                  return GetDayOfWeek(7);
               case "date offset":
               {
                  // With no current value the offset counts from today. Otherwise the case breaks
                  // out, and the offset is added to currentDate after the switch.
                  if ( isDateTimeNull )
                     return DateTime.Today.AddDays( Interval );
               }
               break;
               default:
                  return DateTime.MinValue;

            }
         // Reached only by the date offset case when a current value exists. Example: currentDate
         // with Interval -2 gives the day two days earlier.
         return currentDate.AddDays(Interval);
      }

      /// <summary>
      /// Normalizes spacing and case. Then, if the whole text equals one localized keyword, it
      /// returns that keyword's English form from the same index. Partial matches are not
      /// translated, but the text is still returned lowercased and with single spaces.
      /// </summary>
      internal string ReplaceTranslatedTextWithEnglish(string userText)
      {
         string[] elementArray = userText.Split(' ');
         userText = "";

         for( int j = 0; j < elementArray.Length; j++ )
         {
            if (!ElredorString.IsEmpty(elementArray[ j ]))
               userText = userText + elementArray[ j ].Trim() + " ";
         }
      
         userText = userText.ToLower().Trim();

         // Stops at the first match, so if two translations are equal the lower index wins. Each
         // read of TranslatedValues copies the whole array.
         for( int i=0; i < translatedValues.Length; i++ )
         {
            if( string.Compare( userText, TranslatedValues[i].Trim(), true ) == 0 )
            {
               userText = userText.Replace( translatedValues[i].ToLower().Trim(), actualvalues[i].ToLower().Trim() );
               break;
            }
         }
         return userText;
      }

      /// <summary>
      /// Only a lone letter, ignoring case and surrounding spaces, is expanded. Any other text is
      /// returned untouched, including its spaces.
      /// </summary>
      private string CompleteText(string userText)
      {
         switch (userText.ToLower().Trim())
         {
            case "t":
               return "today";
            case "n":
               return "now";
            case "y":
               return "yesterday";
            default:
               return userText;
         }
      }

      /// <summary>
      /// Returns the text before the first space. It returns the whole text when there is no space
      /// or the space is at index 0, and null for empty input.
      /// </summary>
      private string ExtractFirst(string userText)
      {
         if (!ElredorString.IsEmpty(userText))
         {
            if (userText.IndexOf(" ") > 0)
               return userText.Substring(0, userText.IndexOf(" "));
            else
               return userText;
         }
         else
            return null;
      }

      /// <summary>
      /// Returns the text after the first space, with the same whole-text and null cases as
      /// ExtractFirst.
      /// </summary>
      private string ExtractSecond(string userText)
      {
         if (!ElredorString.IsEmpty(userText))
         {
            if (userText.IndexOf(" ") > 0)
               return userText.Substring(userText.IndexOf(" ") + 1);
            else
               return userText;
         }
         else
            return null;
      }

      /// <summary>
      /// "last" shifts weekday lookups by -7 days and week or month moves by -1; "next" uses +7 and
      /// +1. Example on a Wednesday: "last monday" calls GetDayOfWeek(-5), giving Today - 9. "next
      /// week" gives Today plus one week, and "last month" gives Today minus one calendar month. An
      /// unmatched word returns MinValue.
      /// </summary>
      private DateTime HandleNextLast (string userText, string offset, string dateText)
      {
         int Interval = 0;
         int iScale = 0;

         Calendar Cal = CultureInfo.InvariantCulture.Calendar;

         if (ElredorString.EqualsIgnoreCase(offset.Trim(), "last"))
         {
            Interval =  -7;
            iScale = -1;
         }
         else
            if (ElredorString.EqualsIgnoreCase(offset.Trim(), "next"))
         {
            Interval =  7;
            iScale = 1;
         }

         switch( dateText.ToLower().Trim() )
         {
            case "sunday":
               return GetDayOfWeek(1 + Interval);
            case "monday":
               return GetDayOfWeek(2 + Interval);
            case "tuesday":
               return GetDayOfWeek(3 + Interval); 
            case "wednesday":
               return GetDayOfWeek(4 + Interval); 
            case "thursday":
               return GetDayOfWeek(5 + Interval); 
            case "friday":
               return GetDayOfWeek(6 + Interval); 
            case "saturday":
               return GetDayOfWeek(7 + Interval);
            case "week":
               return Cal.AddWeeks(DateTime.Today, iScale); 
            case "month":
               return Cal.AddMonths(DateTime.Today, iScale);
            default:
               return DateTime.MinValue;
         }
      }

      /// <summary>
      /// Combines separate date and time parses and reports through successFactor what was found. A
      /// time is parsed only when time text is given. Both parts are merged by formatting and
      /// re-parsing short date and short time strings in the current culture, so the time keeps
      /// only what the short time pattern shows.
      /// </summary>
      private DateTime ParseEnteredDateTime( ref ValidField successFactor, string userTextDate, string userTextTime )
      {
         ValidField timeSuccessFactor = ValidField.None;
         ValidField dateSuccessFactor = ValidField.None;

         DateTime date = ParseEnteredDate(ref dateSuccessFactor, userTextDate);

         DateTime time = DateTime.MinValue;
         if( !ElredorString.IsEmpty( userTextTime ) )
            time = ParseEnteredTime( ref timeSuccessFactor, userTextTime );

         if( dateSuccessFactor == ValidField.Date &&  timeSuccessFactor == ValidField.Time )
         {
            successFactor = ValidField.DateTime;
            if( ElredorString.IsEmpty( userTextTime ) )
               return DateTime.Parse(date.ToShortDateString());
            else
               return DateTime.Parse(date.ToShortDateString() + " " + time.ToShortTimeString());
         }
         else
            if( dateSuccessFactor == ValidField.Date &&  timeSuccessFactor == ValidField.None )
         {
            successFactor = ValidField.Date;
            return date;
         }
         else
            if( dateSuccessFactor == ValidField.None &&  timeSuccessFactor == ValidField.Time )
         {
            // Time only: the date part is DateTime.MaxValue's date, which ConvertText recognizes
            // by its year 9999.
            successFactor = ValidField.Time;
            if( ElredorString.IsEmpty( userTextTime ) )
            {
               DateTime d = DateTime.MaxValue;
               return DateTime.Parse(d.ToShortDateString());
            }
            else
            {
               DateTime d = DateTime.MaxValue;
               return DateTime.Parse(d.ToShortDateString() + " " + time.ToShortTimeString());
            }
         }
         else
            if( dateSuccessFactor == ValidField.None &&  timeSuccessFactor == ValidField.None )
         {
            successFactor = ValidField.None;
            return DateTime.MaxValue;
         }

         return DateTime.MaxValue;
      }

      /// <summary>
      /// Parses with the current culture, allowing user overrides, and then tries separator-free
      /// patterns through CheckCustomFormats.
      /// </summary>
      private DateTime FixYear( ref ValidField successFactor, string userTextDate )
      {
         IFormatProvider info = new CultureInfo(CultureInfo.CurrentCulture.Name, true);
         DateTime resultDate;
         if( DateTime.TryParse( userTextDate, info, DateTimeStyles.None, out resultDate ) )
         {
            successFactor = ValidField.Date;
            return resultDate;
         }
         else
         {
            successFactor = ValidField.None;
            return CheckCustomFormats(ref successFactor, userTextDate);
         }
      }

      /// <summary>
      /// Tries these in order: a bare day number in the current month, the text with the current
      /// year appended, the text as is, and finally FixYear.
      /// </summary>
      private DateTime ParseEnteredDate( ref ValidField successFactor, string userTextDate )
      {
         int day;

         // Example: 15 parses as the 15th of the current month. 31 fails this check in a 30-day
         // month and goes on to the later parsers.
         if( IsValidNumericalFigure( userTextDate ) )
         {
            DateTime resultDate;
            if( int.TryParse(userTextDate.Trim(), out day ) )
            {
               if( DateTime.TryParse( DateTime.Today.Year + " " + DateTime.Today.Month + " " + day, out resultDate ) )
               {
                  successFactor = ValidField.Date;
                  return resultDate;
               }
            }
         }
         else
         {
            DateTime resultDate;

            // Appending the year lets a month and day be parsed. A result before today is moved
            // one year ahead, so such input always points forward.
            if( DateTime.TryParse( userTextDate + " " + DateTime.Today.Year, out resultDate) )
            {
               successFactor = ValidField.Date;
               if( resultDate >= DateTime.Today )
                  return resultDate;
               else
                  return resultDate.AddYears(1);
            }

            // Text that already contains a year fails the appended-year parse and is parsed here
            // unchanged.
            if( DateTime.TryParse( userTextDate, out resultDate) )
            {
               successFactor = ValidField.Date;                                     
               return resultDate;
            }
         }
         
         successFactor = ValidField.None;
         return FixYear( ref successFactor, userTextDate );
      }

      /// <summary>
      /// Builds separator-free patterns from the culture's short date pattern, then requires an
      /// exact match against one of them. Example: pattern d/M/yyyy with separator / becomes
      /// dMyyyy, with dMyy added as a variant.
      /// </summary>
      private DateTime CheckCustomFormats( ref ValidField successFactor, string userTextDate )
      {
         ArrayList dateFormatArray = new ArrayList();
         
         string shortDateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
         shortDateFormat = shortDateFormat.Replace( CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "" );
         dateFormatArray.Add( shortDateFormat );
         
         // A pattern with yyyy gets a yy variant, and otherwise yy is widened to yyyy, so both
         // two-digit and four-digit years are accepted.
         if( shortDateFormat.IndexOf("yyyy") > -1 )
            dateFormatArray.Add( shortDateFormat.Replace( "yyyy", "yy" ) );
         else
            dateFormatArray.Add( shortDateFormat.Replace( "yy", "yyyy" ) );

         DateTime resultDate;
         if( DateTime.TryParseExact( userTextDate, (string[])dateFormatArray.ToArray( typeof( string ) ), CultureInfo.CurrentCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out resultDate ) )
         {
            successFactor = ValidField.Date;
            return resultDate;
         }
         else
         {
            successFactor = ValidField.None;
            return DateTime.MinValue;
         }
      }

      /// <summary>
      /// Inserts / before the last four and the last two characters, so 1234567 becomes 123/45/67.
      /// It then parses with the current culture without user overrides. Input needs at least four
      /// characters, or Substring throws.
      /// </summary>
      private DateTime InsertSeperators( ref ValidField successFactor, string userTextDate )
      {
         userTextDate = userTextDate.Substring( 0, userTextDate.Length - 4 ) + "/" + userTextDate.Substring( userTextDate.Length - 4, 2 ) + "/" + userTextDate.Substring( userTextDate.Length - 2 ); 

         IFormatProvider info = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
         DateTime resultDate;
         if( DateTime.TryParse( userTextDate, info, DateTimeStyles.None, out resultDate ) )
         {
            successFactor = ValidField.Date;
            return resultDate;
         }
         else
         {
            successFactor = ValidField.None;
            return DateTime.MinValue;
         }
      }

      /// <summary>
      /// Falls back to CompleteTime when the framework parser rejects the text.
      /// </summary>
      private DateTime ParseEnteredTime( ref ValidField successFactor, string userTextTime )
      {
         DateTime time;

         if( DateTime.TryParse(userTextTime, out time ) )
         {
            successFactor = ValidField.Time;
            return time;
         }
         else
            return CompleteTime( ref successFactor, userTextTime );
      }

      /// <summary>
      /// Accepts a bare hour: colons are removed and the number must be 0 to 23. Example: 9 becomes
      /// 9:00, and 1:5 becomes 15, so 15:00. Input such as 930 exceeds 23 and fails.
      /// </summary>
      private DateTime CompleteTime(ref ValidField successFactor, string userTextTime)
      {
         int hhm = -1;
         DateTime returnValue;

         if( int.TryParse( userTextTime.Replace( ":", "" ), out hhm ) && hhm > -1 && hhm < 24 )
         {  
            successFactor = ValidField.Time;
            if( DateTime.TryParse(hhm + ":" + "00", out returnValue ) )
               return returnValue;
         }

         successFactor = ValidField.None;
         return  DateTime.MinValue;
      }
   
      /// <summary>
      /// True only for an integer that is a valid day of the current month, checked by parsing a
      /// year month day string.
      /// </summary>
      private bool IsValidNumericalFigure( string userText )
      {
         if (!ElredorString.IsEmpty(userText))
         {
            int day;
            int check = 0;
            if( int.TryParse(userText.Trim(),out check) )
            {
               day = check;
               DateTime resultDate;
               return ( DateTime.TryParse( DateTime.Now.Year + " " + DateTime.Now.Month + " " + day, out resultDate ) );
            }
            else
               return false;
         }
         else    
            return false;
      }

      /// <summary>
      /// Matches whole keywords case-insensitively, skipping the month names at indexes 29 to 40.
      /// Example: "next week" and "today" return true, while a month name returns false.
      /// </summary>
      private bool IsValidEntry( string userText )
      {
         string text = userText.ToLower();

         for( int i=0; i < actualvalues.Length; i++ )
         {
            if( i < MONTH_INDEX_START || i > MONTH_INDEX_STOP )
               if (ElredorString.EqualsIgnoreCase(actualvalues[i].ToLower(), text))
               return true;
         }

         return false;
      }
	}
}
