namespace Weltador.Application.Br.Server.BrClientReportExecutionHandler
{
    using System;
    /// <summary>
    /// XlrCriteriaFunction is an enumeration class that defines the possible values for criteria function
    /// </summary>
    public enum XlrCriteriaFunction
    {
        /// <summary>
        /// Item
        /// </summary>
        XlrItem,
        /// <summary>
        /// Operator
        /// </summary>
        XlrOperator,
        /// <summary>
        /// String
        /// </summary>
        XlrString,
        /// <summary>
        /// Number
        /// </summary>
        XlrNumber,
        /// <summary>
        /// Date
        /// </summary>
        XlrDate,
        /// <summary>
        /// String Parameter
        /// </summary>
        XlrStringParameter,
        /// <summary>
        /// Number Parameter
        /// </summary>
        XlrNumberParameter,
        /// <summary>
        /// Date Parameter
        /// </summary>
        XlrDateParameter,
        /// <summary>
        /// String CS Variable
        /// </summary>
        XlrStringCSVariable,
        /// <summary>
        /// Number CS Variable
        /// </summary>
        XlrNumberCSVariable,
        /// <summary>
        /// Date CS Variable
        /// </summary>
        XlrDateCSVariable,
        /// <summary>
        /// Clause to be included in run-time
        /// </summary>
        XlrInactiveFunction,
        /// <summary>
        /// WELTADOR Constant
        /// </summary>
        XlrWeltadorConstant,
        /// <summary>
        /// Text Global Parameter
        /// </summary>
        XlrStringGlobalParameter,
        /// <summary>
        /// Number Global Parameter
        /// </summary>
        XlrNumberGlobalParameter,
        /// <summary>
        /// Date Global Parameter
        /// </summary>
        XlrDateGlobalParameter,
        /// <summary>
        /// Sql Constant
        /// </summary>
        XlrSqlConstant,
        /// <summary>
        /// Item Value
        /// </summary>
        XlrCriteriaItem,
    }
    /// <summary>
    /// XlrDocumentCategory is an enumeration class
    /// </summary>
    public enum XlrDocumentCategory
    {
        /// <summary>
        /// Start-up
        /// </summary>
        Startup,
        /// <summary>
        /// Design Master
        /// </summary>
        DesignMaster,
        /// <summary>
        /// Result Handling
        /// </summary>
        ResultHandling,
        /// <summary>
        /// Design
        /// </summary>
        Design,
        /// <summary>
        /// Lobby
        /// </summary>
        Lobby,
        /// <summary>
        /// Template generated from a report run
        /// </summary>
        GeneratedTemplate,
        /// <summary>
        /// Report
        /// </summary>
        REPORT,
        /// <summary>
        /// Parameter template
        /// </summary>
        PARA,
        /// <summary>
        /// Temporary data
        /// </summary>
        TemporaryData,
        /// <summary>
        /// Interactive report
        /// </summary>
        INTERACTIVE,
    }
    /// <summary>
    /// XlrDsodSetCategory is an enumeration class that represent different usage category 
    /// for a custom data set object
    /// </summary>
    public enum XlrDsodSetCategory
    {
        /// <summary>
        /// Sum
        /// </summary>
        Sum,
        /// <summary>
        /// List
        /// </summary>
        List,
        /// <summary>
        /// Basic Data
        /// </summary>
        BasicData,
        /// <summary>
        /// Pivot
        /// </summary>
        Pivot,
        /// <summary>
        /// LOV
        /// </summary>
        Lov,
        /// <summary>
        /// Zoom In
        /// </summary>
        ZoomIn,
        /// <summary>
        /// Drill Down
        /// </summary>
        DrillDown,
        /// <summary>
        /// Transaction
        /// </summary>
        Transaction,
    }
    /// <summary>
    /// Gets valid values for operator
    /// </summary>
    public enum XlrOperator
    {
        /// <summary>
        /// EqualTo
        /// </summary>
        EqualTo,
        /// <summary>
        /// NotEqualTo
        /// </summary>
        NotEqualTo,
        /// <summary>
        /// GreaterThan
        /// </summary>
        GreaterThan,
        /// <summary>
        /// GreaterThanOrEqualTo
        /// </summary>
        GreaterThanOrEqualTo,
        /// <summary>
        /// LessThan
        /// </summary>
        LessThan,
        /// <summary>
        /// LessThanOrEqualTo
        /// </summary>
        LessThanOrEqualTo,
        /// <summary>
        /// In
        /// </summary>
        In,
        /// <summary>
        /// Between
        /// </summary>
        Between,
        /// <summary>
        /// Like
        /// </summary>
        Like,
        /// <summary>
        /// IsNull
        /// </summary>
        IsNull,
        /// <summary>
        /// IsNotNull
        /// </summary>
        IsNotNull,
        /// <summary>
        /// Add/Addition
        /// </summary>
        Add,
        /// <summary>
        /// Subtract/Minus
        /// </summary>
        Subtract,
        /// <summary>
        /// Multiply/Multiplication
        /// </summary>
        Multiply,
        /// <summary>
        /// Divide/Division
        /// </summary>
        Divide,
        /// <summary>
        /// LeftParenthesis
        /// </summary>
        LeftParenthesis,
        /// <summary>
        /// RightParenthesis
        /// </summary>
        RightParenthesis,
        /// <summary>
        /// Comma
        /// </summary>
        Comma,
        /// <summary>
        /// And logical operator
        /// </summary>
        And,
        /// <summary>
        /// Or logical operator
        /// </summary>
        Or,
        /// <summary>
        /// Not logical operator
        /// </summary>
        Not,
        /// <summary>
        /// Concatenation
        /// </summary>
        Concatenate,
        /// <summary>
        /// Union
        /// </summary>
        Union,
        /// <summary>
        /// Hierarchical like
        /// </summary>
        RegexpLike,
    }
    /// <summary>
    /// XlrParameterType is an enumeration class
    /// </summary>
    public enum XlrParameterType
    {
        /// <summary>
        /// Dimension Item
        /// </summary>
        DimensionItem,
        /// <summary>
        /// Fact Item
        /// </summary>
        FactItem,
        /// <summary>
        /// String constant
        /// </summary>
        StringConstant,
        /// <summary>
        /// Number constant
        /// </summary>
        NumberConstant,
        /// <summary>
        /// Date constant
        /// </summary>
        DateConstant,
        /// <summary>
        /// DateTime constant
        /// </summary>
        DateTimeConstant,
        /// <summary>
        /// Built-in Data Connector Function (Simple)
        /// </summary>
        SimpleFunction,
        /// <summary>
        /// Built-in Data Connector Function (Complex)
        /// </summary>
        ComplexFunction,
    }
    /// <summary>
    /// XlrSourceType is an enumeration class
    /// </summary>
    public enum XlrSourceType
    {
        /// <summary>
        /// On-line
        /// </summary>
        OnLine,
        /// <summary>
        /// Data Mart
        /// </summary>
        DataMart,
    }
    /// <summary>
    /// XlrSqlConstant is an enumeration class that defines valid values for fixed sql command contents
    /// </summary>
    public enum XlrSqlConstant
    {
        /// <summary>
        /// Select sql command
        /// </summary>
        Select,
        /// <summary>
        /// From sql command
        /// </summary>
        From,
        /// <summary>
        /// To be used when defining selects without sources
        /// </summary>
        Dual,
    }
}
