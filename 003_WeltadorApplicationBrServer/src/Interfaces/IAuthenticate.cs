namespace Weltador.Application.Br.Server.Interfaces
{
    using Weltador.Application.Br.Authenticator.Interfaces;
    using Weltador.Application.Br.Server.Enumerations;
    using System;

    /// <summary>
    /// Interface that collects needed authorization information.
    /// </summary>
    public interface IAuthorizationInfo
    {
        /// <summary>
        /// The type of the interface being called.
        /// </summary>
        Type Interface { get; set; }

        /// <summary>
        /// The type of the entity to authorize.
        /// </summary>
        Type Entity { get; set; }

        /// <summary>
        /// The CRUD operation being performed.
        /// </summary>
        CrudEnum CrudAction { get; set; }

        /// <summary>
        /// The action being performed.
        /// </summary>
        string Action { get; set; }
    }

    /// <summary>
    /// Interface for the security service.
    /// </summary>
    public interface IAuthorizationService : IServiceBase, IAuthorizationServiceBase
    {
        /// <summary>
        /// Indicates if authorization succeeded given the <see cref="IAuthorizationInfo"/>.
        /// </summary>
        /// <param name="authorizationInfo">The <see cref="IAuthorizationInfo"/>.</param>
        /// <returns>Flag indicating if authorization succeeded.</returns>
        bool IsAuthorized(IAuthorizationInfo authorizationInfo);
    }
}
