/*
 * Exposes the file transfer service through a single read-only property.
 */
using IMPP.ServiceBase.Interface;

namespace IMPP.ServiceBase
{
    public interface IIMPPService
    {
        IFileTransfer FileTransfer { get; }
    }
}
