namespace Weltador.Elredor.Data
{
	///<summary>
	/// Query related status of an attribute.
	///</summary>
    public enum ElredorAttributeStatus
    {
        /// <summary>
        /// None is the default; the Min, Max, Sum, Average and Count members ask for an aggregate
        /// of the attribute in a query.
        /// </summary>
        None,
        QueryExclude,
        QueryInclude,      
        QueryIncludeMin,
        QueryIncludeMax,
        QueryIncludeSum,
        QueryIncludeAverage,
		QueryIncludeCount
    }
}
