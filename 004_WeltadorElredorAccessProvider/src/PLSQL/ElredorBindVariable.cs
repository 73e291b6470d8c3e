using System;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
    /// <summary>
    /// Description of a single bind variable that is to be used in a stored procedure or function.
    /// Bind variables can be of any of the following types:
    /// <list type="bullet">
    /// <item>Number</item>
    /// <item>Decimal</item>
    /// <item>Binary</item>
    /// <item>Text</item>
    /// <item>LongText</item>
    /// <item>Timestamp</item>
    /// </list>
    /// Bind variables can be used as parameters to both 
    /// stored procedures and functions.
    /// </summary>
    public class ElredorBindVariable
    {
        /// <summary>
        /// Left unset by the parameterless constructor, so it holds the enum's default value until
        /// assigned.
        /// </summary>
        private ElredorBindVariableDirection direction;
        private Weltador.Elredor.Data.ElredorAttribute internalValue;

        // Needed for use with System.ComponentModel.TypeDescriptor

        /// <summary>
        /// Creates a bind variable with no name which is an IN direction bind variable and has no initial value.
        /// </summary>
        public ElredorBindVariable()
        {
        }

        /// <summary>
        /// Creates a bind variable with a given direction and name and has an initial value.
        /// </summary>
        /// <param name="direction">Direction of bind variable</param>
        /// <param name="name">The name of the bind variable. Must be unique within the context of
        /// a given bind variable collection</param>
        /// <param name="initialValue">The initial value of the variable</param>
        public ElredorBindVariable(ElredorBindVariableDirection direction, string name, Weltador.Elredor.Data.ElredorAttribute initialValue) :
            this(direction, name, initialValue, "")
        {
        }

        /// <summary>
        /// Creates a bind variable with a given direction and name and has an initial value.
        /// This method allows for the definition of a debugging bind variable name, which 
        /// holds e.g. the original variable name, as used in the PL/SQL implementation. This
        /// is included as part of the package debugging information in the activity debugging
        /// log.
        /// </summary>
        /// <param name="direction">Direction of bind variable</param>
        /// <param name="name">The name of the bind variable. Must be unique within the context of
        /// a given bind variable collection</param>
        /// <param name="initialValue">The initial value of the variable</param>
        /// <param name="debugBindVarName">The name to use in debugging output</param>
        public ElredorBindVariable(ElredorBindVariableDirection direction, string name, Weltador.Elredor.Data.ElredorAttribute initialValue, string debugBindVarName)
        {
            this.direction = direction;

            // The name must be unique within one collection, because lookup by name returns the
            // first match.
            this.Name = name;
            this.DebugBindVarName = debugBindVarName;

            // Only the constructor checks for null; the type check in CheckAttributeType runs only
            // when Value is set later.
            if (initialValue == null)
                throw new ArgumentNullException("initialValue", "Bind variable must have a non-null initial value");
            this.internalValue = initialValue;
        }

        /// <summary>
        /// Creates a bind variable with a given name and has an initial value. The bind variable will be an IN direction variable.
        /// </summary>
        /// <param name="name">The name of the bind variable. Must be unique within the context of
        /// a given bind variable collection</param>
        /// <param name="initialValue">The initial value of the variable</param>
        public ElredorBindVariable(string name, Weltador.Elredor.Data.ElredorAttribute initialValue) :
            this(ElredorBindVariableDirection.In, name, initialValue)
        {
        }


        /// <summary>
        /// The value of the bind variable. This can either be set as part of the
        /// call definition or as a result of the call to the stored procedure.
        /// </summary>
        public Weltador.Elredor.Data.ElredorAttribute Value
        {
            get
            {
                return this.internalValue;
            }
            set
            {
                // Be sure to only allow the values that can be used as bind variables
                CheckAttributeType(value);
                internalValue = value;
            }
        }

        /// <summary>
        /// Name of the bind variable. Used in the declaration portion of
        /// the anonymous PL/SQL block.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name to use for debugging.
        /// </summary>
        public string DebugBindVarName { get; internal set; }

        /// <summary>
        /// The direction of the bind variable. Defaults to IN
        /// </summary>
        public ElredorBindVariableDirection Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        /// <summary>
        /// Returns the string needed to represent a given direction type
        /// in an anonymous PL/SQL block
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        internal static string GetDirectionMarker(ElredorBindVariableDirection direction)
        {
            // These markers are what SaveBytes writes and GetDirection reads back, so the two
            // switches must stay in agreement.
            switch (direction)
            {
                case ElredorBindVariableDirection.In:
                    return "IN";
                case ElredorBindVariableDirection.Out:
                    return "OUT";
                case ElredorBindVariableDirection.InOut:
                    return "IN_OUT";
                default:
                    throw new ArgumentException("Invalid bind variable direction", "direction");
            }
        }

        /// <summary>
        /// Returns the direction indicated by a specific direction marker.
        /// </summary>
        /// <param name="directionMarker">Direction marker to evaluate</param>
        /// <returns>Direction</returns>
        internal static ElredorBindVariableDirection GetDirection(string directionMarker)
        {
            switch (directionMarker)
            {
                case "IN":
                    return ElredorBindVariableDirection.In;
                case "OUT":
                    return ElredorBindVariableDirection.Out;
                case "IN_OUT":
                    return ElredorBindVariableDirection.InOut;
                default:
                    // An unknown marker in a loaded buffer stops the load with this exception.
                    throw new ArgumentException("'" + directionMarker + "' is not a valid bind variable direction marker", "directionMarker");
            }
        }

        /// <summary>
        /// The appropriate marker for this bind variable.
        /// </summary>
        internal string DirectionMarker
        {
            get
            {
                return GetDirectionMarker(this.direction);
            }
        }

        // Checks to see if the attribute is of a type that can be used
        // as a bind variable.

        private static void CheckAttributeType(Weltador.Elredor.Data.ElredorAttribute attr)
        {

            // The allowed set must match the types the collection's Add methods create and that
            // loading can restore.
            switch (attr.GetAttributeType())
            {
                case Elredor.Data.ElredorAttributeType.Number:
                case Weltador.Elredor.Data.ElredorAttributeType.Decimal:
                case Weltador.Elredor.Data.ElredorAttributeType.Binary:
                case Weltador.Elredor.Data.ElredorAttributeType.Text:
                case Weltador.Elredor.Data.ElredorAttributeType.LongText:
                case Weltador.Elredor.Data.ElredorAttributeType.TimeStamp:
                    break;
                default:
                    throw new ArgumentException("Invalid attribute type in bind variable. Only Text, LongText, Number, TimeStamp and Binary attributes may be used", "attr");

            }
        }
    }
}
