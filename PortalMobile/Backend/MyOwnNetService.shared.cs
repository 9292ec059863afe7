/*
 * Declares a platform-supplied contract that returns an HttpClientHandler for building HTTP
 * clients.
 */
namespace PortalMobile.Backend
{
    using System.Net.Http;


    public interface IMyOwnNetService
    {
        System.Net.Http.HttpClientHandler GetHttpClientHandler();
    }
}
