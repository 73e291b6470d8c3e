/*
 * Enumerations used by the Excel report code, each tagged with two Elredor attributes: one lists
 * the stored names and one the display texts. In every enum both lists hold one string per member
 * in declaration order and leave out the final __na member. Members take the default values 0, 1,
 * 2 and so on, so __na always equals the number of listed names. Inserting or reordering members
 * shifts the value of every later member.
 */
using System;
using System.Resources;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Application.ManageExcelReport
{
    /// <summary>
    /// FALSE is 0 and TRUE is 1, matching the usual false and true integers, and __na is 2. A field
    /// of this type that was never set reads as FALSE, not __na.
    /// </summary>
    [ElredorEnumNames("FALSE", "TRUE")]
    [ElredorEnumDisplayValues("False", "True")]
    internal enum ElredorBooleanEnumeration
    {
        FALSE,
        TRUE,
        __na
    }
    
    /// <summary>
    /// STRING, NUMBER and DATE are 0, 1 and 2, the same values that String, Number and Date have in
    /// XlrSysParamDataTypeEnumeration. Here __na is 3, which there is Boolean.
    /// </summary>
    [ElredorEnumNames("STRING", "NUMBER", "DATE")]
    [ElredorEnumDisplayValues("String", "Number", "Date")]
    internal enum ElredorDataTypeEnumeration
    {
        STRING,
        NUMBER,
        DATE,
        __na
    }
    
    [ElredorEnumNames("CLIENT", "SERVER")]
    [ElredorEnumDisplayValues("Client", "Server")]
    internal enum ImplementationTypeEnumeration
    {
        CLIENT,
        SERVER,
        __na
    }
    
    /// <summary>
    /// Eighteen listed members run from XlrItem at 0 to XlrCriteriaItem at 17, so __na is 18. The
    /// string, number and date kinds each appear as plain, parameter, CS variable and global
    /// parameter variants.
    /// </summary>
    [ElredorEnumNames("XlrItem", "XlrOperator", "XlrString", "XlrNumber", "XlrDate", "XlrStringParameter", "XlrNumberParameter", "XlrDateParameter", "XlrStringCSVariable", "XlrNumberCSVariable", "XlrDateCSVariable", "XlrInactiveFunction", "XlrWeltadorConstant", "XlrStringGlobalParameter", "XlrNumberGlobalParameter", "XlrDateGlobalParameter", "XlrSqlConstant", "XlrCriteriaItem")]
    [ElredorEnumDisplayValues("Xlr Item", "Xlr Operator", "Xlr String", "Xlr Number", "Xlr Date", "Xlr String Parameter", "Xlr Number Parameter", "Xlr Date Parameter", "Xlr String C S Variable", "Xlr Number C S Variable", "Xlr Date C S Variable", "Xlr Inactive Function", "Xlr Weltador Constant", "Xlr String Global Parameter", "Xlr Number Global Parameter", "Xlr Date Global Parameter", "Xlr Sql Constant", "Xlr Criteria Item")]
    internal enum XlrCriteriaFunctionEnumeration
    {
        XlrItem,
        XlrOperator,
        XlrString,
        XlrNumber,
        XlrDate,
        XlrStringParameter,
        XlrNumberParameter,
        XlrDateParameter,
        XlrStringCSVariable,
        XlrNumberCSVariable,
        XlrDateCSVariable,
        XlrInactiveFunction,
        XlrWeltadorConstant,
        XlrStringGlobalParameter,
        XlrNumberGlobalParameter,
        XlrDateGlobalParameter,
        XlrSqlConstant,
        XlrCriteriaItem,
        __na
    }
    
    /// <summary>
    /// Five categories run from Startup at 0 to Lobby at 4, and __na is 5.
    /// </summary>
    [ElredorEnumNames("Startup", "DesignMaster", "ResultHandling", "Design", "Lobby")]
    [ElredorEnumDisplayValues("Startup", "Design Master", "Result Handling", "Design", "Lobby")]
    internal enum XlrDocumentCategoryEnumeration
    {
        Startup,
        DesignMaster,
        ResultHandling,
        Design,
        Lobby,
        __na
    }
    
    /// <summary>
    /// Transaction here is 7, while Transaction in XlrWriteBackAggrLevelEnumeration is 1, so equal
    /// names across these enums don't mean equal values.
    /// </summary>
    [ElredorEnumNames("Sum", "List", "BasicData", "Pivot", "Lov", "ZoomIn", "DrillDown", "Transaction")]
    [ElredorEnumDisplayValues("Sum", "List", "Basic Data", "Pivot", "Lov", "Zoom In", "Drill Down", "Transaction")]
    internal enum XlrDsodSetCategoryEnumeration
    {
        Sum,
        List,
        BasicData,
        Pivot,
        Lov,
        ZoomIn,
        DrillDown,
        Transaction,
        __na
    }
    
    /// <summary>
    /// OnLine stays 0 and DataMart stays 1, as in XlrSourceTypeEnumeration, with All at 2 and
    /// NotDefined at 3, so __na is 4.
    /// </summary>
    [ElredorEnumNames("OnLine", "DataMart", "All", "NotDefined")]
    [ElredorEnumDisplayValues("On Line", "Data Mart", "All", "Not Defined")]
    internal enum XlrEnabledSourceTypeEnumeration
    {
        OnLine,
        DataMart,
        All,
        NotDefined,
        __na
    }
    
    [ElredorEnumNames("SimpleFunction", "AdvancedFunction")]
    [ElredorEnumDisplayValues("Simple Function", "Advanced Function")]
    internal enum XlrFunctionTypeEnumeration
    {
        SimpleFunction,
        AdvancedFunction,
        __na
    }
    
    /// <summary>
    /// Twenty-four listed members. The comparisons EqualTo to IsNotNull take 0 to 10 and the
    /// arithmetic operators Add to Divide take 11 to 14. Parentheses, comma, the logical operators,
    /// Concatenate, Union and RegexpLike follow up to 23, so __na is 24.
    /// </summary>
    [ElredorEnumNames("EqualTo", "NotEqualTo", "GreaterThan", "GreaterThanOrEqualTo", "LessThan", "LessThanOrEqualTo", "In", "Between", "Like", "IsNull", "IsNotNull", "Add", "Subtract", "Multiply", "Divide", "LeftParenthesis", "RightParenthesis", "Comma", "And", "Or", "Not", "Concatenate", "Union", "RegexpLike")]
    [ElredorEnumDisplayValues("Equal To", "Not Equal To", "Greater Than", "Greater Than Or Equal To", "Less Than", "Less Than Or Equal To", "In", "Between", "Like", "Is Null", "Is Not Null", "Add", "Subtract", "Multiply", "Divide", "Left Parenthesis", "Right Parenthesis", "Comma", "And", "Or", "Not", "Concatenate", "Union", "Regexp Like")]
    internal enum XlrOperatorEnumeration
    {
        EqualTo,
        NotEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        In,
        Between,
        Like,
        IsNull,
        IsNotNull,
        Add,
        Subtract,
        Multiply,
        Divide,
        LeftParenthesis,
        RightParenthesis,
        Comma,
        And,
        Or,
        Not,
        Concatenate,
        Union,
        RegexpLike,
        __na
    }
    
    /// <summary>
    /// SimpleFunction is 6 here but 0 in XlrFunctionTypeEnumeration, so map between the two by name
    /// rather than by casting the integer.
    /// </summary>
    [ElredorEnumNames("DimensionItem", "FactItem", "StringConstant", "NumberConstant", "DateConstant", "DateTimeConstant", "SimpleFunction", "ComplexFunction")]
    [ElredorEnumDisplayValues("Dimension Item", "Fact Item", "String Constant", "Number Constant", "Date Constant", "Date Time Constant", "Simple Function", "Complex Function")]
    internal enum XlrParameterTypeEnumeration
    {
        DimensionItem,
        FactItem,
        StringConstant,
        NumberConstant,
        DateConstant,
        DateTimeConstant,
        SimpleFunction,
        ComplexFunction,
        __na
    }
    
    /// <summary>
    /// Good is 0, Normal 1 and Bad 2, with __na at 3.
    /// </summary>
    [ElredorEnumNames("Good", "Normal", "Bad")]
    [ElredorEnumDisplayValues("Good", "Normal", "Bad")]
    internal enum XlrPerformanceIndicatorEnumeration
    {
        Good,
        Normal,
        Bad,
        __na
    }
    
    /// <summary>
    /// This enum has only two source types. Casting an XlrEnabledSourceTypeEnumeration value of 2
    /// (All) to it gives __na, and casting 3 (NotDefined) gives a value with no member.
    /// </summary>
    [ElredorEnumNames("OnLine", "DataMart")]
    [ElredorEnumDisplayValues("On Line", "Data Mart")]
    internal enum XlrSourceTypeEnumeration
    {
        OnLine,
        DataMart,
        __na
    }
    
    /// <summary>
    /// Ten listed item kinds run from StructureId at 0 to LeafId at 9, and __na is 10.
    /// </summary>
    [ElredorEnumNames("StructureId", "LevelId", "NodeId", "OrdinaryItem", "StructureIdDescription", "LevelIdDescription", "NodeIdDescription", "ParentLevelId", "ParentNodeId", "LeafId")]
    [ElredorEnumDisplayValues("Structure Id", "Level Id", "Node Id", "Ordinary Item", "Structure Id Description", "Level Id Description", "Node Id Description", "Parent Level Id", "Parent Node Id", "Leaf Id")]
    internal enum XlrStructureItemTypeEnumeration
    {
        StructureId,
        LevelId,
        NodeId,
        OrdinaryItem,
        StructureIdDescription,
        LevelIdDescription,
        NodeIdDescription,
        ParentLevelId,
        ParentNodeId,
        LeafId,
        __na
    }
    
    /// <summary>
    /// Boolean, at 3, is the only member here without a counterpart in ElredorDataTypeEnumeration,
    /// which gives 3 to __na.
    /// </summary>
    [ElredorEnumNames("String", "Number", "Date", "Boolean")]
    [ElredorEnumDisplayValues("String", "Number", "Date", "Boolean")]
    internal enum XlrSysParamDataTypeEnumeration
    {
        String,
        Number,
        Date,
        Boolean,
        __na
    }
    
    /// <summary>
    /// Aggregated is 0, Transaction 1 and All 2, with __na at 3.
    /// </summary>
    [ElredorEnumNames("Aggregated", "Transaction", "All")]
    [ElredorEnumDisplayValues("Aggregated", "Transaction", "All")]
    internal enum XlrWriteBackAggrLevelEnumeration
    {
        Aggregated,
        Transaction,
        All,
        __na
    }

    [ElredorEnumNames("AdvancedWriteBack", "GeneralWriteBack")]
    [ElredorEnumDisplayValues("Advanced Write Back", "General Write Back")]
    internal enum XlrWriteBackCategoryEnumeration
    {
        AdvancedWriteBack,
        GeneralWriteBack,
        __na
    }
    
    /// <summary>
    /// Posted is 0, Processed 1 and ProcessedWithError 2, so a zeroed field reads as Posted.
    /// </summary>
    [ElredorEnumNames("Posted", "Processed", "ProcessedWithError")]
    [ElredorEnumDisplayValues("Posted", "Processed", "Processed With Error")]
    internal enum XlrWriteBackStatusEnumeration
    {
        Posted,
        Processed,
        ProcessedWithError,
        __na
    }

    /// <summary>
    /// NoWriteBack is 0, so a field that was never set means no write-back. KeyItem is 3 and __na
    /// is 4.
    /// </summary>
    [ElredorEnumNames("NoWriteBack", "Mandatory", "Optional", "KeyItem")]
    [ElredorEnumDisplayValues("No Write Back", "Mandatory", "Optional", "Key Item")]
    internal enum XlrWriteBackTypeEnumeration
    {
        NoWriteBack,
        Mandatory,
        Optional,
        KeyItem,
        __na
    }
}
