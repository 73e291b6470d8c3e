using System.Runtime.CompilerServices;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Core;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Represents an application user
    /// </summary>
    public interface IElredorApplicationUser
    {
        /// <summary>
        /// returns the user id 
        /// </summary>
        string Id { get; }
        /// <summary>
        /// returns the user id used in authentication
        /// </summary>
        string DirectoryId { get; }
        /// <summary>
        /// returns the user name from user profile  
        /// </summary>
        string Name { get; }
        /// <summary>
        /// user home page id
        /// </summary>
        string HomePage { get; set; }
        /// <summary>
        /// user picture id
        /// </summary>
        byte[] Picture { get; set; }
    }
}
