/*
 * Holds one FileTransfer created with the service and exposes it through a read-only property;
 * disposing the service disposes that transfer object.
 */
using IMPP.Service.BLL;
using IMPP.ServiceBase;
using IMPP.ServiceBase.Interface;
using System;

namespace IMPP.Service
{
    public class IMPPService : IIMPPService, IDisposable
    {


        private readonly IFileTransfer _fileTransfe = new FileTransfer();

        public IFileTransfer FileTransfer
        {
            get
            {
                return _fileTransfe;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposed)
        {
            // The transfer object is released only when the argument is true; a false argument
            // does nothing.
            if (disposed)
            {
                _fileTransfe.Dispose();
            }
        }
    }
}
