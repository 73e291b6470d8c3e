using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Information card object definition.
    /// </summary>
    public interface IElredorInformationCard
    {
        /// <summary>
        /// Information card name, should be a valid client property name (non localised)
        /// as parameterised by the FNDUSERI application
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Prompt to show the end user - short, localised caption
        /// </summary>
        string Prompt { get; }

        /// <summary>
        /// True if the publisher successfully retrieved the value.
        /// </summary>
        bool ValueRetrieved { get; }

        /// <summary>
        /// Retrieved value, if retrieval was successful
        /// </summary>
        string Value { get; }        
    }

    /// <summary>
    /// Provides information card-related APIs
    /// </summary>
    public interface IElredorInformationCards
    {
        /// <summary>
        /// User profile section under which this service publishes information cards
        /// </summary>
        string ProfileSection { get; }

        /// <summary>
        /// Return information cards the service is willing to retrieve. This method may result in a server round trip - 
        /// if so, it should fail silently if the user is not authenticated, etc.  
        /// </summary>
        /// <returns>Collection of information cards.</returns>
        IDictionary<string, IElredorInformationCard> Published { get; }

        /// <summary>
        /// Retrieve the requested information cards.  Publish must be called first.  This method will result in an 
        /// additional internal server round trip to retrieve the desired information.        
        /// </summary>
        /// <param name="names">Case-insensitive information card names</param>
        /// <returns>Collection of information cards.</returns>
        IDictionary<string, IElredorInformationCard> Retrieve(ISet<string> names);
    }
}
