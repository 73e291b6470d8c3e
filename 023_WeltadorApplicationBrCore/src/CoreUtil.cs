using System;
using System.Collections.Generic;
using System.Globalization;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Core
{
    /// <summary>
    /// Contains general methods that has been seen necessary for reuse in the core
    /// </summary>
    public class CoreUtil
    {
        /// <summary>
        /// Creates a serializable object by using a factory that isnt hard coupled with the object type
        /// </summary>
        /// <param name="t">Object type to create</param>
        /// <param name="args">List with arguments for constructor</param>
        /// <returns>new serializable object</returns>
        public static IReportSerializeable CreateSerializableObject(Type t, IConstructorArgs args = null)
        {
            // Throws if no IDesignObjectFactory has been registered on this thread's context. The
            // list is a copy, so registering factories during the loop does not change it.
            var factories = BrExecutionContext.GetFactories(typeof(IDesignObjectFactory));
            foreach (IDesignObjectFactory factory in factories)
            {                
                try
                {                    
                    // The first factory that does not throw NotSupportedException wins, so the
                    // order of registration decides which one creates the object. Other exceptions
                    // are not caught and stop the search.
                    return factory.CreateSerializableObject(t, args);
                }
                catch (NotSupportedException)
                {
                    continue;
                }
            }

            // Reached when the list is empty or every factory refused the type.
            throw new NotSupportedException("Creation of objects of type " + t.ToString() + " is not supported.");            
        }

        /// <summary>
        /// Creates a control design object by using a factory that isnt hard coupled with the object type
        /// </summary>
        /// <param name="t">Object type to create</param>
        /// <param name="args">List with arguments for constructor</param>
        /// <returns>new design object</returns>
        public static IReportDesignable CreateObject(Type t, IConstructorArgs args)
        {
            // Same search as CreateSerializableObject: the first factory in registration order
            // that does not throw NotSupportedException creates the object.
            var factories = BrExecutionContext.GetFactories(typeof(IDesignObjectFactory));
            foreach (IDesignObjectFactory factory in factories)
            {                
                try
                {                   
                    return factory.CreateObject(t, args);
                }
                catch (NotSupportedException)
                {
                    continue;
                }
            }

            throw new NotSupportedException("Creation of objects of type " + t.ToString() + " is not supported.");            
        }

        /// <summary>
        /// Parses the value given from report
        /// </summary>
        /// <param name="type">Datatype of the value</param>
        /// <param name="value">The value</param>
        /// <returns>corrected value</returns>
        public static IComparable ParseValue(Datatype type, string value)
        {
            // Every failure inside, including the unknown type case, is rethrown as a
            // ReportException whose message starts with the raw value.
            try
            {
                switch (type)
                {
                    case Datatype.TypeNumber:
                        try
                        {
                            // An empty string gives null, not zero. A null value throws here and
                            // ends up as a ReportException from the outer catch.
                            if (value.Length > 0)
                            {
                                // The invariant culture is used, so "1234.5" parses and "1234,5"
                                // fails whatever the user's locale is.
                                return double.Parse(value, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                return null;
                            }
                        }
                        catch (FormatException)
                        {
                            // A badly formatted number does not throw; it returns a translated
                            // message string in its place, so callers may get a string back for a
                            // number type.
                            return String.Format(Translations.Instance.MSGRPTCNTRLDOUBLEPARSE, value);
                        }
                    case Datatype.TypeString:
                        return value;
                    case Datatype.TypeDate:
                        // This starting value is only a placeholder. It is used only when
                        // ParseDate succeeds, and ParseDate then overwrites it.
                        DateTime endTime = DateTime.Now;
                        // An empty or unparsable date gives null, not an error.
                        if (!string.IsNullOrEmpty(value) && ParseDate(value.ToString(), ref endTime))
                        {
                            //Get the number representation of the date
                            return endTime.ToOADate();
                        }
                        else
                        {
                            return null;
                        }
                    default:
                        throw new ReportException(Translations.Instance.MSGRPTCNTRLUNKNOWNTYPE);
                }                
            }
            catch (Exception e)
            {
                throw new ReportException(value + ", " + e.Message);
            }
        }

        /// <summary>
        /// Tries to parse the serialized dateTime string
        /// </summary>
        /// <param name="st">datetimestring</param>
        /// <param name="dateTime">ref to a value that will be changed to the dateTime</param>
        /// <returns>false if it fails</returns>
        private static bool ParseDate(string st, ref DateTime dateTime)
        {
            // Expects the fixed layout yyyy?MM?dd?HH?mm?ss, with any single separator character,
            // read by position, for example "2020-03-15T08:30:00". Any text after position 19 is
            // ignored.
            try
            {
                int year = Int16.Parse(st.Substring(0, 4), CultureInfo.InvariantCulture);
                int month = Int16.Parse(st.Substring(5, 2), CultureInfo.InvariantCulture);
                int day = Int16.Parse(st.Substring(8, 2), CultureInfo.InvariantCulture);
                int hour = Int16.Parse(st.Substring(11, 2), CultureInfo.InvariantCulture);
                int minute = Int16.Parse(st.Substring(14, 2), CultureInfo.InvariantCulture);
                int second = Int16.Parse(st.Substring(17, 2), CultureInfo.InvariantCulture);

                // An out-of-range part (month 13) or a string that is too short throws, and the
                // catch turns that into false.
                dateTime = new DateTime(year, month, day, hour, minute, second);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
