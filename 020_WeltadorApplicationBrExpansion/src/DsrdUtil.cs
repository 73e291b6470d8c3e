/*
 * Parses DSRD XML files into Dsrd and LovDsrd object graphs with a single forward-only XmlReader.
 * Each private Create method is called with the reader on its element's start tag. It reads the
 * child elements and returns at the first end tag it meets, which is its own, because every
 * handled child is read through its end tag by GetTextValue or by a nested Create call. Wrapper
 * elements of repeated items are walked by inner loops that append one created object per item.
 * The reader position is the only shared state, so the order of reads matters everywhere.
 */
using System;
using System.Xml;
using System.Globalization;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using System.CodeDom;
using Weltador.Application.Br.Expansion.ContainerObjects;

namespace Weltador.Application.Br.Expansion
{
   public class DsrdUtil : IDsrdUtil
   {
      /// <summary>
      /// Looks up the object registered under IDsrdUtil in BrExecutionContext, which
      /// ExecutionContextInitiator.InitContext sets to a new DsrdUtil; the cast throws
      /// InvalidCastException if an object of another type is registered there.
      /// </summary>
      public static DsrdUtil Instance
      {
         get
         {
            return (DsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil));
         }
      }

      /// <summary>
      /// Opens the file, moves to the root element and lets ReadDsrd fill a new Dsrd from the
      /// root's children. FilePath is set only after parsing finishes, so a parse that throws
      /// returns nothing to the caller.
      /// </summary>
      public Dsrd CreateDsrd(string dsrdXmlFileName)
      {
         Dsrd dsrd = new Dsrd();
         XmlReader reader = XmlReader.Create(dsrdXmlFileName);

         try
         {
            // The root element's name is not checked: whatever it is called, its children are read
            // as DSRD content.
            reader.MoveToContent();
            ReadDsrd(reader, dsrd);
         }
         finally
         {
            // Close sits in finally so the file is released whether or not parsing throws.
            reader.Close();
         }

         dsrd.FilePath = dsrdXmlFileName;
         return dsrd;
      }

      /// <summary>
      /// Scans the whole document for the three elements it knows, at any depth and in any order,
      /// because this outer loop ignores end tags and runs until the reader runs out of nodes.
      /// </summary>
      public LovDsrd CreateLovDsrd(string dsrdXmlFileName)
      {
         LovDsrd lovDsrd = new LovDsrd();
         XmlReader reader = XmlReader.Create(dsrdXmlFileName);

         try
         {
            reader.MoveToContent();

            while (reader.Read())
            {
               if (reader.NodeType == XmlNodeType.Element)
               {
                  if (reader.Name.Equals("MORE_RECORDS_THAN_MAX_EXIST"))
                  {
                     // Only text equal to "true", ignoring case, sets the flag; an empty element
                     // or any other text gives false, and a missing element leaves the property as
                     // constructed.
                     lovDsrd.MoreRecordsThanMaxExist = !reader.IsEmptyElement && ("true".Equals(GetTextValue(reader), StringComparison.InvariantCultureIgnoreCase));
                  }
                  else if (reader.Name.Equals("LOV_MAX_LIMIT"))
                  {
                     // An empty element such as <LOV_MAX_LIMIT/> gives -1, while text like "250"
                     // gives 250; separate start and end tags with no text between them reach
                     // Convert.ToInt32 with "" and throw FormatException.
                     lovDsrd.LovMaxLimit = reader.IsEmptyElement ? -1 : Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
                  }
                  else if (reader.Name.Equals("LOV_DSRD"))
                  {
                     // Every DSRD element inside LOV_DSRD is read into the same lovDsrd.Dsrd, so a
                     // second one overwrites its scalars and appends to its lists. The loop stops
                     // at LOV_DSRD's end tag because ReadDsrd has already read each DSRD end tag.
                     while (reader.Read())
                     {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                           if (reader.Name.Equals("DSRD"))
                           {
                              ReadDsrd(reader, lovDsrd.Dsrd);
                           }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                           break;
                        }
                     }
                  }
               }
            }
         }
         finally
         {
            reader.Close();
         }

         // Properties whose elements never appear keep whatever values LovDsrd's constructor gave
         // them.
         return lovDsrd;
      }

      /// <summary>
      /// Fills dsrd from the children of the element the reader is on and returns at that element's
      /// end tag. Any end tag ends the loop, including that of an unrecognised child that holds
      /// text, so each handled branch must read its child through the child's own end tag.
      /// </summary>
      private static void ReadDsrd(XmlReader reader, Dsrd dsrd)
      {
         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("TEMPLATE_ID"))
               {
                  // An empty element has no end tag, so IsEmptyElement is tested before
                  // GetTextValue, which would otherwise read on to the enclosing element's end
                  // tag; an empty TEMPLATE_ID gives null.
                  dsrd.TemplateId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("DSOD_ID"))
               {
                  // Parsing with the invariant culture makes digits read the same on any machine
                  // locale; text that is not a whole number throws FormatException.
                  dsrd.DsodId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("MIN_MAX_SEPARATOR"))
               {
                  dsrd.MinMaxSeparator = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("PARAMETER_VALUES"))
               {
                  // Each DSRD_PARAMETER_VALUE is read through its end tag by its Create method, so
                  // the first end tag this loop meets closes PARAMETER_VALUES. The global
                  // parameter, CSV, struct response and result set lists below are walked the same
                  // way.
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_PARAMETER_VALUE"))
                        {
                           dsrd.ParameterValues.Add(CreateDsrdParameterValue(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("GLOBAL_PARAMETER_VALUES"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_GP_VALUE"))
                        {
                           dsrd.GlobalParameterValues.Add(CreateDsrdGpValue(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("CSV_VALUES"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_CSV_VALUE"))
                        {
                           dsrd.CsvValues.Add(CreateDsrdCsvValue(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("XLR_STRUCT_RESPONSES"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("XLR_STRUCT_RESPONSE"))
                        {
                           // Each struct response is built in full, with its levels, nodes and
                           // their leaves, before the next one is read.
                           dsrd.XlrStructResponses.Add(CreateDsrdXlrStructResponse(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("RESULT_SETS"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_RESULT_SET"))
                        {
                           dsrd.ResultSets.Add(CreateDsrdResultSet(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               // For CreateDsrd this is the root's end tag; for CreateLovDsrd it is the DSRD
               // element's end tag, after which that method's LOV_DSRD loop resumes.
               return;
            }
         }
      }

      /// <summary>
      /// Reads one DSRD_RESULT_SET and returns after its end tag; the list loop in ReadDsrd calls
      /// it with that start tag current.
      /// </summary>
      private static DsrdResultSet CreateDsrdResultSet(XmlReader reader)
      {
         DsrdResultSet resultSet = new DsrdResultSet();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("RESULT_SET_ID"))
               {
                  resultSet.ResultSetId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("TEMPLATE_ID"))
               {
                  resultSet.TemplateId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("DSOD_ID"))
               {
                  resultSet.DsodId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("SET_ID"))
               {
                  resultSet.SetId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("MIN_MAX_USED"))
               {
                  // Convert.ToBoolean accepts only "True" or "False" in any letter case, so text
                  // such as "1" or "" throws FormatException.
                  resultSet.MinMaxUsed = Convert.ToBoolean(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("RESULT_CATEGORY"))
               {
                  resultSet.ResultCategory = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("USED_SOURCE_TYPE"))
               {
                  resultSet.UsedSourceType = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("RESULT_ITEMS"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_RESULT_ITEM"))
                        {
                           resultSet.ResultItems.Add(CreateDsrdResultItem(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("RESULT_ROWS") && !reader.IsEmptyElement)
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_RESULT_ROW"))
                        {
                           resultSet.ResultRows.Add(CreateDsrdResultRow(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("TOO_MANY_ROWS"))
               {
                  resultSet.TooManyRows = Convert.ToBoolean(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("NUMBER_OF_ROWS"))
               {
                  resultSet.NumberOfRows = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("EXECUTION_TIME"))
               {
                  resultSet.ExecutionTime = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("EXE_TIME_PRECISE"))
               {
                  // EXE_TIME_PRECISE is read as a double with the invariant culture, so "12.5"
                  // means twelve and a half on any locale, while EXECUTION_TIME above must be a
                  // whole number.
                  resultSet.ExeTimePrecise = Convert.ToDouble(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return resultSet;
      }

      private static DsrdResultItem CreateDsrdResultItem(XmlReader reader)
      {
         DsrdResultItem resultItem = new DsrdResultItem();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("ITEM_NO"))
               {
                  resultItem.ItemNo = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("DIMENSION_ITEM_ID"))
               {
                  // An empty element and empty text both end up as String.Empty, so
                  // DimensionItemId is never null once this element is present. FACT_ITEM_ID and
                  // the description, parent and node-level fields below use the same rule.
                  string dimensionItemId = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(dimensionItemId))
                  {
                     resultItem.DimensionItemId = String.Empty;
                  }
                  else
                  {
                     resultItem.DimensionItemId = dimensionItemId;
                  }
               }
               else if (reader.Name.Equals("FACT_ITEM_ID"))
               {
                  string factItemId = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(factItemId))
                  {
                     resultItem.FactItemId = String.Empty;
                  }
                  else
                  {
                     resultItem.FactItemId = factItemId;
                  }
               }
               else if (reader.Name.Equals("MIN_MAX_USED"))
               {
                  resultItem.MinMaxUsed = Convert.ToBoolean(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return resultItem;
      }

      /// <summary>
      /// Reads ROW_ID and the row's DSRD_RESULT_VALUE entries, appending values in document order,
      /// each carrying its own ITEM_NO.
      /// </summary>
      private static DsrdResultRow CreateDsrdResultRow(XmlReader reader)
      {
         DsrdResultRow resultRow = new DsrdResultRow();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("ROW_ID"))
               {
                  resultRow.RowId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("RESULT_VALUES"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("DSRD_RESULT_VALUE"))
                        {
                           resultRow.ResultValues.Add(CreateDsrdResultValue(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return resultRow;
      }

      private static DsrdResultValue CreateDsrdResultValue(XmlReader reader)
      {
         DsrdResultValue resultValue = new DsrdResultValue();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("ITEM_NO"))
               {
                  resultValue.ItemNo = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("VALUE"))
               {
                  // Unlike the fields that map an empty element to null, an empty VALUE becomes
                  // string.Empty, so a result value is never null when its element is present.
                  resultValue.Value = reader.IsEmptyElement ? string.Empty : GetTextValue(reader);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return resultValue;
      }

      /// <summary>
      /// Each name and value is stored as read, and either becomes null when its element is empty;
      /// CreateDsrdCsvValue and CreateDsrdGpValue below follow the same pattern.
      /// </summary>
      private static DsrdParameterValue CreateDsrdParameterValue(XmlReader reader)
      {
         DsrdParameterValue paramValue = new DsrdParameterValue();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("PARAMETER_NAME"))
               {
                  paramValue.ParameterName = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("PARAMETER_VALUE"))
               {
                  paramValue.ParameterValue = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return paramValue;
      }

      private static DsrdCsvValue CreateDsrdCsvValue(XmlReader reader)
      {
         DsrdCsvValue csvValue = new DsrdCsvValue();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("CSV_NAME"))
               {
                  csvValue.CsvName = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("CSV_VALUE"))
               {
                  csvValue.CsvValue = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return csvValue;
      }

      private static DsrdGpValue CreateDsrdGpValue(XmlReader reader)
      {
         DsrdGpValue gpValue = new DsrdGpValue();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("GP_NAME"))
               {
                  gpValue.GpName = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("GP_VALUE"))
               {
                  gpValue.GpValue = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return gpValue;
      }

      /// <summary>
      /// Reads one XLR_STRUCT_RESPONSE: its scalar fields plus the LEVELS and NODES lists, each
      /// walked like the lists in ReadDsrd. Nodes in turn hold LEAVES, so one response is read
      /// three levels deep.
      /// </summary>
      private static DsrdStructResponse CreateDsrdXlrStructResponse(XmlReader reader)
      {
         DsrdStructResponse structResponse = new DsrdStructResponse();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("RESPONSE_ID"))
               {
                  structResponse.ResponseId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("REQUEST_ID"))
               {
                  structResponse.RequestId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("STRUCTURE_ITEM_ID"))
               {
                  structResponse.StructureItemId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("STRUCTURE_ITEM_VALUE"))
               {
                  structResponse.StructureItemValue = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("STRUCTURE_ID_DESCRIPTION"))
               {
                  structResponse.StructureIdDescription = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("LEVELS"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("XLR_STRUCT_RESPONSE_LEVEL"))
                        {
                           structResponse.Levels.Add(CreateDsrdXlrStructResponseLevel(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
               else if (reader.Name.Equals("NODES"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("XLR_STRUCT_RESPONSE_NODE"))
                        {
                           structResponse.Nodes.Add(CreateDsrdXlrStructResponseNode(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return structResponse;
      }

      /// <summary>
      /// LEVEL_ID maps an empty element to null, while the description and parent id become
      /// String.Empty, so a missing value looks different in the two kinds of field.
      /// </summary>
      private static DsrdStructResponseLevel CreateDsrdXlrStructResponseLevel(XmlReader reader)
      {
         DsrdStructResponseLevel structResponseLevel = new DsrdStructResponseLevel();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("RESPONSE_ID"))
               {
                  structResponseLevel.ResponseId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("LEVEL_ID"))
               {
                  structResponseLevel.LevelId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("LEVEL_ID_DESCRIPTION"))
               {
                  string levelDes = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(levelDes))
                  {
                     structResponseLevel.LevelIdDescription = String.Empty;
                  }
                  else
                  {
                     structResponseLevel.LevelIdDescription = levelDes;
                  }
               }
               else if (reader.Name.Equals("PARENT_LEVEL_ID"))
               {
                  string parentlvlId = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(parentlvlId))
                  {
                     structResponseLevel.ParentLevelId = String.Empty;
                  }
                  else
                  {
                     structResponseLevel.ParentLevelId = parentlvlId;
                  }
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return structResponseLevel;
      }

      /// <summary>
      /// Here LEVEL_ID becomes String.Empty when empty, whereas the level record's own LEVEL_ID
      /// becomes null, so comparing a node's level with a level's id needs care when either is
      /// empty.
      /// </summary>
      private static DsrdStructResponseNode CreateDsrdXlrStructResponseNode(XmlReader reader)
      {
         DsrdStructResponseNode structResponseNode = new DsrdStructResponseNode();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("RESPONSE_ID"))
               {
                  structResponseNode.ResponseId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("NODE_ID"))
               {
                  structResponseNode.NodeId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("NODE_ID_DESCRIPTION"))
               {
                  string nodeIdDesc = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(nodeIdDesc))
                  {
                     structResponseNode.NodeIdDescription = String.Empty;
                  }
                  else
                  {
                     structResponseNode.NodeIdDescription = nodeIdDesc;
                  }
               }
               else if (reader.Name.Equals("PARENT_NODE_ID"))
               {
                  string parentNodeId = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(parentNodeId))
                  {
                     structResponseNode.ParentNodeId = String.Empty;
                  }
                  else
                  {
                     structResponseNode.ParentNodeId = parentNodeId;
                  }
               }
               else if (reader.Name.Equals("LEVEL_ID"))
               {
                  string lvlId = reader.IsEmptyElement ? null : GetTextValue(reader);
                  if (string.IsNullOrEmpty(lvlId))
                  {
                     structResponseNode.LevelId = String.Empty;
                  }
                  else
                  {
                     structResponseNode.LevelId = lvlId;
                  }
               }
               else if (reader.Name.Equals("LEAVES"))
               {
                  while (reader.Read())
                  {
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.Name.Equals("XLR_STRUCT_RESPONSE_LEAF"))
                        {
                           structResponseNode.Leaves.Add(CreateDsrdXlrStructResponseLeaf(reader));
                        }
                     }
                     else if (reader.NodeType == XmlNodeType.EndElement)
                     {
                        break;
                     }
                  }
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return structResponseNode;
      }

      /// <summary>
      /// Reads a leaf's response id plus its node and leaf ids; both ids become null for an empty
      /// element.
      /// </summary>
      private static DsrdStructResponseLeaf CreateDsrdXlrStructResponseLeaf(XmlReader reader)
      {
         DsrdStructResponseLeaf structResponseLeaf = new DsrdStructResponseLeaf();

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (reader.Name.Equals("RESPONSE_ID"))
               {
                  structResponseLeaf.ResponseId = Convert.ToInt32(GetTextValue(reader), CultureInfo.InvariantCulture);
               }
               else if (reader.Name.Equals("NODE_ID"))
               {
                  structResponseLeaf.NodeId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
               else if (reader.Name.Equals("LEAF_ID"))
               {
                  structResponseLeaf.LeafId = reader.IsEmptyElement ? null : GetTextValue(reader);
               }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return structResponseLeaf;
      }

      /// <summary>
      /// Reads forward from a start tag to the next end tag and returns the value of the last Text
      /// node, or string.Empty if there is none. The element must hold only text, since a nested
      /// child's end tag would stop the read early. CDATA nodes are not Text, so a value wrapped in
      /// CDATA comes back as string.Empty.
      /// </summary>
      private static string GetTextValue(XmlReader reader)
      {
         string textValue = string.Empty;

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Text)
            {
               // If a comment splits the text into two Text nodes, only the last piece is kept.
               textValue = reader.Value;
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
               break;
            }
         }

         return textValue;
      }
   }
}
