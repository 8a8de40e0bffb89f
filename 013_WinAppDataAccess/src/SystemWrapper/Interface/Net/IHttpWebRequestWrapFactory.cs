/*
 * Produces an IHttpWebRequestWrap for a URL, so callers build requests through an interface.
 */
namespace WinApp.DataAccess.SystemWrapper.Interface.Net
{
    /// <summary>
    /// IHttpWebRequestWrapFactory
    /// </summary>
    public interface IHttpWebRequestWrapFactory
    {
        IHttpWebRequestWrap Create(string url);
    }
}
