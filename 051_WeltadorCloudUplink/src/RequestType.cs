/*
 * Lists two request kinds; Get is zero, so it is the enum's default value.
 */
namespace Weltador.Cloud.Uplink
{
    public enum RequestType
    {
        Get,
        Post
    }
}
