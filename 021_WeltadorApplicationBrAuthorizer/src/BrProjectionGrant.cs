namespace Weltador.Application.Br.Server.BrClientAuthorizationHandler
{
    /// <summary>
    /// One grant of the BrClientAuthorizationHandler projection: the user may call Action on Entity
    /// of the projection. A service-level grant carries a single space as action and entity; CRUD
    /// grants carry "_CRUD_READ_" or "_CRUD_ALL_".
    /// </summary>
    public class BrProjectionGrant
    {
        public string Projection { get; set; }
        public string Action { get; set; }
        public string Entity { get; set; }
    }
}
