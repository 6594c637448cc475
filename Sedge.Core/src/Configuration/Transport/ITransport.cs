/*
 * Sends a file at a path for a suite; CanSend reports whether sending is possible.
 */
namespace Sedge.Core.Configuration.Transport
{
    public interface ITransport
    {
        Options Options { get; set; }
        
        bool CanSend(Suite suite);

        void Send(Suite suite, string path);
    }
}
