using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.Serialize
{
    /// <summary>
    /// Wraps one string so it can go through the same Exchange path as the other report objects.
    /// </summary>
    public class StringSerializer : IStringSerializer, IReportSerializeable
    {
        /// <summary>
        /// A simple wrapper class to allow string serializers to be constructed by the serializer factory.
        /// </summary>
        public StringSerializer()
        { }

        /// <summary>
        /// sets the value of the string
        /// </summary>
        /// <param name="val"></param>
        public StringSerializer(string val)
        {
            Value = val;
        }

        /// <summary>
        /// The string value that is stored.
        /// </summary>
        public string Value
        {
            get; 
            set;
        }


        /// <summary>
        /// Two wrappers are equal when their Value strings are equal, using ordinal comparison. Two
        /// null values count as equal. Any other type, or null, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var ss = obj as StringSerializer;

            if (ss == null)
                return false;

            if (Value != ss.Value)
                return false;

            return Value == null || Value.Equals(ss.Value);
        }

        /// <summary>
        /// Kept in line with Equals: a null Value hashes to 0, so all empty wrappers land in the
        /// same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Value?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// This method is used to provide common serializeation and deserialization behavior.
        /// </summary>
        /// <param name="serializer"></param>
        public void Exchange(IReportSerializer serializer)
        {
            // The same call both reads and writes: the serializer returns the value to keep under
            // the key "Value".
            Value = serializer.Exchange("Value", Value);
        }
    }
}
