/*
 * Converts objects to ElredorDataRow records and back by reflection over properties marked with
 * ElredorRecordSerializableAttribute. Serialize names the row after the type and adds one
 * attribute per marked property. If the object implements IElredorCustomRecordAttributeSerializer,
 * it first gets to handle each property itself. Otherwise read-write properties map through
 * CreateAttribute, and read-only IList properties become an array of nested rows. Deserialize
 * mirrors this: it builds the type through its parameterless constructor, wraps the assignments in
 * ISupportInitialize when present, and refills read-only lists through their Add method. Property
 * types not listed in CreateAttribute and ReadAttribute are left out.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Weltador.Elredor.Data.Serialization
{
   /// <summary>
   /// Serializes a object into an ElredorDataRow, Properties are serialized if there
   /// are marked with the attribute ElredorRecordSerializableAttribute. Read/Write
   /// properties become attributes, read-only lists become arrays.
   /// </summary>
   public class ElredorRecordSerializer
   {
      // ---------------------------------------------------------------------
      // -----                     Member Variables                      -----
      // ---------------------------------------------------------------------
      private System.Type mainSerializerType;

      // ---------------------------------------------------------------------
      // -----                      Constructors                         -----
      // ---------------------------------------------------------------------
      public ElredorRecordSerializer(System.Type type)
      {
         // Root type used by the public Serialize and Deserialize; nested list elements use their
         // own types instead.
         mainSerializerType = type;
      }

      // ---------------------------------------------------------------------
      // -----                      Public methods                       -----
      // ---------------------------------------------------------------------
      public ElredorDataRow Serialize(Object data)
      {
         return Serialize(data, mainSerializerType);
      }

      public Object Deserialize(ElredorDataRow row)
      {
         return Deserialize(row, mainSerializerType);
      }

      // ---------------------------------------------------------------------
      // -----                      Private methods                      -----
      // ---------------------------------------------------------------------
      private ElredorDataRow Serialize(Object data, System.Type serializerType)
      {
         // Requires an exact type match, so an instance of a derived class is rejected as well.
         // Null data throws on GetType.
         if (data.GetType() != serializerType)
         {
            throw new InvalidOperationException(
               string.Format("Serializer of type {0} cannot handle data of type {1}",
               serializerType.FullName, data.GetType().FullName));
         }

         ElredorDataRow row = new ElredorDataRow(serializerType.Name);
         // Non-public instance properties are included, so a private property carrying the marker
         // attribute is serialized too.
         PropertyInfo[] properties = serializerType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
         foreach (PropertyInfo property in properties)
         {
            if (ShouldSerialize(property))
            {
               String attributeName = property.Name;

               // If object supports custom record serialization
               IElredorCustomRecordAttributeSerializer serializer = data as IElredorCustomRecordAttributeSerializer;
               // The custom hook runs for each property. Returning true with a null attribute
               // drops the property, true with an attribute adds it, and false falls back to the
               // default handling below.
               if (serializer != null)
               {
                  ElredorAttribute attribute = null;
                  if (serializer.Serialize(property, data, out attribute))
                  {
                     // Skip fields which should be discarded
                     if (null == attribute)
                        continue;

                     row.Add(attributeName, attribute);
                     continue;
                  }
               }

               // Property objects - initial value will be set from constructor
               if (property.CanRead && property.CanWrite)
               {
                  Object initialValue = property.GetValue(data, null);
                  // Unsupported property types give null and are simply not added to the row.
                  ElredorAttribute attribute = CreateAttribute(property.PropertyType, initialValue);
                  if (attribute != null)
                  {
                     row.Add(attributeName, attribute);
                  }
               }
               else if (property.CanRead)
               {
                  // Property lists
                  Object arrayValue = property.GetValue(data, null);
                  // A read-only property is serialized only when its value implements IList; other
                  // read-only values and null lists are skipped.
                  IList list = arrayValue as IList;
                  if (list != null)
                  {
                     ElredorDataTable table = new ElredorDataTable();
                     foreach (Object obj in list)
                     {
                        // Each element is serialized with its own runtime type, so a null element
                        // fails on GetType. The nested rows form the array attribute's table.
                        ElredorDataRow recordRow = Serialize(obj, obj.GetType());
                        table.Rows.Add(recordRow);
                     }
                     row.Add(attributeName, new ElredorArrayAttribute(table));
                  }
               }
            }
         }
         return row;
      }

      private Object Deserialize(ElredorDataRow row, System.Type t)
      {
         // GetConstructor with Type.EmptyTypes finds only a public parameterless constructor, so
         // types without one fail here.
         ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);
         if (constructor == null)
         {
            throw new InvalidOperationException(
               string.Format("Type {0} missing public default constructor", t.FullName));
         }

         Object data = constructor.Invoke(null);
         // BeginInit runs before any property is set, and EndInit runs in the finally block, so
         // the object always gets EndInit even when setting a property throws.
         ISupportInitialize dataSupportInitialize = data as ISupportInitialize;
         if (dataSupportInitialize != null)
         {
            dataSupportInitialize.BeginInit();
         }
         try
         {
            PropertyInfo[] properties = t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (PropertyInfo property in properties)
            {
               if (ShouldSerialize(property))
               {
                  // If object supports custom record serialization
                  IElredorCustomRecordAttributeSerializer serializer = data as IElredorCustomRecordAttributeSerializer;
                  if (serializer != null)
                  {
                     String attributeName = property.Name;
                     // Properties with no matching column in the row are skipped, leaving the
                     // value the constructor set.
                     if (row.Columns.Find(attributeName, false) == null)
                        continue;

                     ElredorAttribute attribute = row[attributeName];
                     // True means the object handled the property itself. False falls back to the
                     // default mapping below, which looks the column up again.
                     if (serializer.Deserialize(property, data, attribute))
                        continue;
                  }

                  if (property.CanRead)
                  {
                     String attributeName = property.Name;
                     if (row.Columns.Find(attributeName, false) != null)
                     {
                        ElredorAttribute attribute = row[attributeName];
                        // Property objects - initial value will be set from constructor
                        if (property.CanWrite)
                        {
                           Object initialValue = ReadAttribute(property.PropertyType, attribute);
                           // A null result, from an unsupported type or a null string, byte array
                           // or row, leaves the property at its constructed value.
                           if (initialValue != null)
                           {
                              property.SetValue(data, initialValue, null);
                           }
                        }
                        else
                        {
                           // Property lists
                           Object obj = property.GetValue(data, null);
                           // Read-only lists are appended to, not replaced, so rows are added
                           // after whatever the constructor already put there. The attribute must
                           // be an ElredorArrayAttribute for the cast to work.
                           IList list = obj as IList;
                           if (list != null)
                           {
                              // The element type comes from the list's Add parameter, so a
                              // List<Order> deserializes each nested row as an Order.
                              System.Type elementType = GetElementType(list);
                              ElredorArrayAttribute array = (ElredorArrayAttribute) attribute;
                              foreach (ElredorDataRow aggreRow in array.GetValue())
                              {
                                 Object recordData = Deserialize(aggreRow, elementType);
                                 list.Add(recordData);
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
         finally
         {
            if (dataSupportInitialize != null)
            {
               dataSupportInitialize.EndInit();
            }
         }
         return data;
      }

      private bool ShouldSerialize(PropertyInfo info)
      {
         object[] attr = info.GetCustomAttributes(typeof(ElredorRecordSerializableAttribute), true);
         // Inherited marker attributes count because of the true flag; only the first match is
         // checked.
         if (attr.Length > 0 && attr[0] is ElredorRecordSerializableAttribute)
            return true;

         return false;
      }

      private ElredorAttribute CreateAttribute(System.Type t, Object initialValue)
      {
         if (t == typeof(string))
         {
            return new ElredorTextAttribute((string)initialValue);
         }
         // Enums are stored by member name, taken from Enum.GetName for the current value.
         if (t.IsSubclassOf(typeof(System.Enum)))
         {
            return new ElredorEnumAttribute(System.Enum.GetName(t, initialValue));
         }
         if (t == typeof(bool))
         {
            return new ElredorBoolAttribute((bool)initialValue);
         }
         if (t == typeof(System.DateTime))
         {
            return new ElredorTimeStampAttribute((System.DateTime)initialValue);
         }
         if (t == typeof(Byte[]))
         {
            return new ElredorBinaryAttribute((Byte[])initialValue);
         }
         // long, int and short all map to ElredorIntegerAttribute, float and double to
         // ElredorNumberAttribute, and decimal to its own attribute type.
         if (t == typeof(long))
         {
            return new ElredorIntegerAttribute((long)initialValue);
         }
         if (t == typeof(int))
         {
            return new ElredorIntegerAttribute((int)initialValue);
         }
         if (t == typeof(short))
         {
            return new ElredorIntegerAttribute((short)initialValue);
         }
         if (t == typeof(float))
         {
            return new ElredorNumberAttribute((float)initialValue);
         }
         if (t == typeof(double))
         {
            return new ElredorNumberAttribute((double)initialValue);
         }
         if (t == typeof(decimal))
         {
            return new ElredorDecimalAttribute((decimal)initialValue);
         }
         if (t == typeof(ElredorDataRow))
         {
            return new ElredorAggregateAttribute((ElredorDataRow)initialValue);
         }

         // Not supported
         return null;
      }

      private Object ReadAttribute(System.Type t, ElredorAttribute attr)
      {
         if (t == typeof(string))
         {
            // A string property accepts any attribute derived from ElredorAlphaAttribute, which
            // includes text and long text attributes.
            if (attr is ElredorAlphaAttribute)
               return ((ElredorAlphaAttribute)attr).GetValue();
            return ((ElredorTextAttribute)attr).GetValue();
         }
         // The enum value is parsed from the attribute's text with Enum.Parse, which here is
         // case-sensitive and throws for names the enum does not define.
         if (t.IsSubclassOf(typeof(System.Enum)))
         {
            if (attr is ElredorAlphaAttribute)
               return System.Enum.Parse(t, ((ElredorAlphaAttribute)attr).GetValue());
            if (attr is ElredorTextAttribute)
               return System.Enum.Parse(t, ((ElredorTextAttribute)attr).GetValue());
            else
               return System.Enum.Parse(t, ((ElredorEnumAttribute)attr).GetValue());

         }
         if (t == typeof(bool))
         {
            return ((ElredorBoolAttribute)attr).GetValue();
         }
         if (t == typeof(System.DateTime))
         {
            // A null timestamp reads as DateTime.MinValue, and null integer, number and decimal
            // attributes read as zero, so a stored null arrives on the object as those values.
            return ((ElredorTimeStampAttribute)attr).GetValue(DateTime.MinValue);
         }
         if (t == typeof(Byte[]))
         {
            return ((ElredorBinaryAttribute) attr).GetValue();
         }
         if (t == typeof(long))
         {
            return ((ElredorIntegerAttribute)attr).GetValue(0);
         }
         if (t == typeof(int))
         {
            // The integer attribute is read the same way for long, int and short and then cast
            // down to the narrower widths.
            return (int)((ElredorIntegerAttribute)attr).GetValue(0);
         }
         if (t == typeof(short))
         {
            return (short)((ElredorIntegerAttribute)attr).GetValue(0);
         }
         if (t == typeof(float))
         {
            return (float)((ElredorNumberAttribute)attr).GetValue(0);
         }
         if (t == typeof(double))
         {
            return (double)((ElredorNumberAttribute)attr).GetValue(0);
         }
         if (t == typeof(decimal))
         {
            return ((ElredorDecimalAttribute)attr).GetValue(0.0m);
         }
         if (t == typeof(ElredorDataRow))
         {
            return ((ElredorAggregateAttribute)attr).GetValue();
         }

         // Not supported
         return null;
      }

      private System.Type GetElementType(IList list)
      {
         System.Type t = list.GetType();
         // Looks for a public method named Add. A list type with several public Add overloads
         // makes GetMethod throw an AmbiguousMatchException before the checks below.
         MethodInfo mi = t.GetMethod("Add");
         if (mi == null)
         {
            throw new InvalidOperationException(
               string.Format("No public Add(value) method exists in {0}", t.FullName));
         }
         if (mi.GetParameters().Length != 1)
         {
            throw new InvalidOperationException(
               string.Format("No public Add(value) method exists in {0}", t.FullName));
         }
         // The single Add parameter type is the type each nested row is deserialized into.
         return mi.GetParameters()[0].ParameterType;
      }
      // ---------------------------------------------------------------------
      // -----                      End Private methods                  -----
      // ---------------------------------------------------------------------

   }
}
