using System;
using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Service to create/update/view/remove subscriptions. <para />
    /// Features that need to use the Subscribe service should create instance of this
    /// interface and call <see cref="SubscribeToObject(ElredorObjSubscription)">SubscribeToObject(ElredorObjSubscription)</see> method 
    /// with <see cref="ElredorObjSubscription"/> object parameter. <para />
    /// Methods in this service will either throw an exception or return error via the return
    /// variable when an error is encountered. In addition to these, apart from client side exceptions
    /// server side exceptions can also be generated when interaction with the server. <para />
    /// On the scenario where the application is non-WELTADOR specific (static navigator entries beyond the Url scheme
    /// weltador: and http:) the methods will throw an ApplicationException.
    /// </summary>
    public interface IElredorObjSubscriptionService
    {        
        /// <summary>
        /// Gets or sets the meta data object which can be used to set default values for the subscription.
        /// </summary>
        ElredorObjSubscriptionMeta SubscriptionMeta { get; set; }

        /// <summary>
        /// Gets or sets the names of all the disabled LUs.
        /// </summary>
        HashSet<string> DisabledLuList { get; set; }

        /// <summary>
        /// Gets a value indicating if the user has subscribed to any object. 
        /// Whether the objects exists or not can be sure.
        /// </summary>
        bool HasUserDoneSubscriptions { get; }

        /// <summary>
        /// Method to subscribe to an object. 
        /// The subscription will happen if there are no subscription conflicts based on the subscription type.
        /// Returns false in error cases.
        /// </summary>
        bool SubscribeToObject(ElredorObjSubscription subscription);

        /// <summary>
        /// Registers a handler for theme changes.
        /// </summary>
        void OnThemeChange(EventHandler eventHandler);

        /// <summary>
        /// Field-by-field form of SubscribeToObject. Flags such as sendEmail, selfNotify and
        /// oneTime are passed as text attributes, not bools.
        /// </summary>
        bool SubscribeToObject(ElredorTextAttribute luName, ElredorTextAttribute viewName, ElredorTextAttribute subObjId, ElredorObjSubscriptionType subscriptionType,
                               ElredorTextAttribute clientUrl, ElredorTimeStampAttribute expiryDate, HashSet<ElredorObjSubscriptionCol> columns, ElredorTextAttribute userName,
                               ElredorTextAttribute header, ElredorTextAttribute notes, ElredorTextAttribute sendEmail, ElredorTextAttribute selfNotify, ElredorTextAttribute oneTime);


        /// <summary>
        /// Updates an existing subscription through its updatable view.
        /// </summary>
        bool UpdateSubscription(IElredorObjSubscriptionUpdatable subscription);

        /// <summary>
        /// Overloaded with seperate variables. Same as <see cref="IElredorObjSubscriptionService.UpdateSubscription(IElredorObjSubscriptionUpdatable)">UpdateSubscription</see>.
        /// </summary>
        bool UpdateSubscription(ElredorNumberAttribute subscriptionId, ElredorTextAttribute objId, ElredorTextAttribute objVersion, HashSet<ElredorObjSubscriptionCol> columns,  
                                ElredorTimeStampAttribute expiryDate, ElredorTextAttribute notes, ElredorTextAttribute sendEmail, ElredorTextAttribute selfNotify, ElredorTextAttribute oneTime);


        /// <summary>
        /// Removal by numeric id, or by object id together with object version.
        /// </summary>
        bool RemoveSubscription(double subscriptionId);

        bool RemoveSubscription(string objId, string objVersion);
        
        /// <summary>
        /// Fetches a subscription by its numeric id.
        /// </summary>
        ElredorObjSubscription GetSubscription(double subscriptionId);

        /// <summary>
        /// Method to get a subscription for a given LU and ObjId.
        /// Returns null for error cases.
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        ElredorObjSubscription GetSubscription(string luName, string objId, string viewName);

        /// <summary>
        /// Method to get the subscription id for a given LU and ObjId.
        /// This method accesses a local repository which will be updated during certain intervals and not on each calls.
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        double GetSubscriptionId(string luName, string objId, string viewName);
    
        /// <summary>
        /// Used to find out whether the obj has any subscription.
        /// This also will return false if there is an error
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        bool IsTracked(string luName, string objId, string viewName);

        /// <summary>
        /// Removes a Lu and objId from the internal cache in SubscribeService
        /// </summary>
        /// <param name="luName"></param>
        /// <param name="key"></param>
        void RemoveRecordFromInternalCache(string luName, string key);

        /// <summary>
        /// Returns a boolean that indicates whether the logged in user has subscriped to any object in a given LU.
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        bool HasUserSubscribedToLU(string luName);

        /// <summary>
        /// Return a boolean value to indicate whether a record has been subscribed.
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        bool IsSubscribedToRecord(string luName, string key);

        /// <summary>
        /// Return a boolean value to indicate whether a record has been one time subscribed.
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        bool IsOneTimeSubscribedToRecord(string luName, string key);

        /// <summary>
        /// Return a boolean value to indicate whether user has permission to subscribe.
        /// </summary>
        bool IsSubscriptionAllowed();

        /// <summary>
        /// To show a UI with the list of subscriptions for a given LU.
        /// Throws ApplicationException on a scenario where the application is a non-WELTADOR application
        /// </summary>
        void ShowSubscriptionDialog();

         /// <summary>
         /// Open the referenced object within the explorer.
         /// </summary>
         /// <param name="url">the full object url of the object in string representation</param>
         /// <param name="newWindow">open in new explorer window or the active window</param>
         /// <exception cref="ArgumentNullException">The <paramref name="url" /> is null</exception>
         /// <exception cref="FormatException">The <paramref name="url"/> is not a valid Uri or not a valid elredor url scheme</exception>
        void NavigateToReference(string url, bool newWindow);

        /// <summary>
        /// Open the referenced object within the explorer.
        /// </summary>
        /// <param name="streamType">the stream type of the reference.</param>
        /// <param name="reference">the document reference details (LU Name, View Name, key,...).</param>
        /// <param name="newWindow">open in new explorer window or the active window</param>
        /// <exception cref="ArgumentNullException">The <paramref name="reference" /> does not exist, or is empty</exception>
        void NavigateToReference(ElredorStreamType streamType, Dictionary<string, string> reference, bool newWindow);
    }
}
