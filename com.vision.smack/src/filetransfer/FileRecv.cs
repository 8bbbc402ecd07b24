/*
 * Receives one offered file over a SOCKS5 bytestream and writes it to a local path. The
 * constructor creates or empties the target file at once. A stream-host offer handed to
 * proccessFileStreamhost is worked on a background thread, which connects through the first proxy
 * that works, reports that proxy back and starts asynchronous reads. Receive and ReceiveCallback
 * then alternate chunk by chunk, sharing the FileStream and the byte count. Completion, a closed
 * peer, a cancel, a failed connect and a general error each set posReceiveDone, which releases the
 * waiting thread.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.vision.smack.socks5;
using com.vision.smack.util;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.filetransfer
{
    /**
     * 文件传输接收 需要类左回应
     * */
    public class FileRecv
    {
        private FileTransferRequest _request;

        private  FileStream fs;

        private XMPPConnection _connection;

        /// <summary>
        /// Running total of bytes written, compared with the request's fileLen to decide when the
        /// transfer is complete.
        /// </summary>
        private long _count;

        private Socket _socket;

        private string _fileSavePath;


        public event FileTransferProgressHandler FileTransferProgress;

        public event FileTransferProgressSendCancelHandler FileTransferProgressSendCancel;

        public FileTransferRequest fileTransferRequest
        {
            get
            {
                return _request;
            }
        }

        /// <summary>
        /// Cleared by cancel and checked only in Receive, so a cancel takes effect when the next
        /// read would start, after the chunk in hand is written.
        /// </summary>
        private bool _isRecv = true;

        /// <summary>
        /// Starts unset, and the worker thread blocks on it until one of the ending paths sets it.
        /// </summary>
        private ManualResetEvent posReceiveDone = new ManualResetEvent(false);

        public  FileRecv(XMPPConnection p_conn, FileTransferRequest p_request, string p_fileSavePath)
        {
            _connection = p_conn;
            _request = p_request;
            _fileSavePath = p_fileSavePath;

            init();
        }

        public void init()
        {
            fs = new FileStream(_fileSavePath, FileMode.Create);
        }

        public void cancel()
        {
            _isRecv = false;
        }

        /// <summary>
        /// Runs on a background thread so the caller does not block while proxies are tried, and so
        /// the thread does not keep the process alive.
        /// </summary>
        public void proccessFileStreamhost(StreamHost p_host)
        {
            ThreadStart ts = new ThreadStart(new ThreadFileRecv(this, p_host,posReceiveDone).proccess);

            Thread _threadProFileTrans = new Thread(ts);

            _threadProFileTrans.IsBackground = true;

            _threadProFileTrans.Start();
        }

        public  void proccessFileStreamhost1(StreamHost p_host)
        {
            // Offers whose session id differs from this request are not used, and the file is closed.
            if (p_host.sid.Equals(_request.sid))
            {
                String jidUsed = null;


                for (int i = 0; i < p_host.StreamHostItemList.Count; i++)
                {
                    try
                    {


                        Proxy _proxy = new Proxy();
                        StreamHost.StreamHostItem item = p_host.StreamHostItemList[i];

                        _proxy.ProxyHost = item.Host;


                        // Port is held as text. A non-numeric value or one outside 0 to 65535
                        // makes the parse throw, which the general catch logs before the next host
                        // is tried.
                        _proxy.ProxyPort = UInt16.Parse(Convert.ToString(item.Port));

                        // The target host is the Sha1Hash result for the session id, the offer's
                        // from and its to, joined in that order, with port 0.
                        String targetHost = StringUtils.Sha1Hash(p_host.sid + p_host.from + p_host.to);

                        _proxy.TargetHost = targetHost;

                        _proxy.TargetPort = 0;

                        _socket = _proxy.GetSocket();

                        // Set only after GetSocket returns, so a non-null jidUsed means a socket
                        // was opened through this item. The break below then stops at the first
                        // host that connects.
                        jidUsed = item.ProxyJid;
                    }
                    catch (IOException e)
                    {
                        Loger.Error(e);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);

                        Console.WriteLine("FileRecv--ERROR=" + ex.Message);

                        continue;
                    }

                    break;
                }

                if (jidUsed != null)
                {
                    // The reply reuses the offer's id and swaps to and from, so it goes back to
                    // the party that sent the offer.
                    StreamHostUsed _streamhostUsed =
                    new StreamHostUsed(p_host.id,
                            p_host.to, p_host.from,
                            p_host.sid, jidUsed);

                    _connection.send(_streamhostUsed.toXML());

                    Receive(_socket);
                    // Returns without setting posReceiveDone, because the read callbacks set it
                    // when the transfer ends.
                    return;
                }
            }
            // No host worked, or the offer is for another session: the file is closed and the
            // wait ends.
            fs.Close();

            posReceiveDone.Set();
        }

        public class ThreadFileRecv
        {
            private FileRecv _fileRecv;

            private StreamHost _host;

            private ManualResetEvent _posReceiveDone;

            public ThreadFileRecv(FileRecv p_f, StreamHost p_host,ManualResetEvent p_posReceiveDone)
            {
                _fileRecv = p_f;
                _host = p_host;
                _posReceiveDone = p_posReceiveDone;
            }

            public void proccess()
            {
                // Runs the connect-and-start work, then keeps this thread waiting until the
                // transfer reaches an ending path.
                _fileRecv.proccessFileStreamhost1(_host);

                _posReceiveDone.WaitOne();
            }
        }

        public class StateObject
        {
            // Client  socket.
            public Socket workSocket = null;
            // Size of receive buffer.
            public const int BufferSize = 4096;
            // Receive buffer.
            public byte[] buffer = new byte[BufferSize];
            // Received data string.
            public StringBuilder sb = new StringBuilder();
        }

       /// <summary>
       /// Each call posts one read of up to 4096 bytes, and its completion runs ReceiveCallback.
       /// After a cancel, the partial file is deleted, the socket closed and the wait released
       /// instead.
       /// </summary>
       private  void Receive(Socket client)
        {
            if (_isRecv)
            {
                // Create the state object.
                StateObject state = new StateObject();
                state.workSocket = client;

                // Begin receiving the data from the remote device.
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReceiveCallback), state);
            }
            else
            {
                fs.Close();

                File.Delete(_fileSavePath);

                client.Close();

                posReceiveDone.Set();
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the client socket 
                // from the asynchronous state object.
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;

                // Read data from the remote device.
                int bytesRead = client.EndReceive(ar);

                if (bytesRead > 0)
                {
                    // Write the data received so far to the file.
                    fs.Write(state.buffer, 0, bytesRead);

                    _count += bytesRead;

                    if (FileTransferProgress != null)
                    {
                        FileTransferProgress(_request, _fileSavePath, _count);
                    }

                    // For example, with a 10000-byte file and reads of 4096, 4096 and 1808 bytes,
                    // _count reaches 10000 on the third chunk, the file is closed and the wait is
                    // released.
                    if (_count >= _request.fileLen)
                    {
                        fs.Close();

                        posReceiveDone.Set();
                    }

                    // Get the rest of the data.
                    Receive(client);
                }
                else
                {
                    // Zero bytes read means the sender closed the connection. If no data came at
                    // all, the empty file is kept and one progress event with a count of 0 is
                    // raised.
                    if (_count == 0)
                    {
                        fs.Close();

                        if (FileTransferProgress != null)
                        {
                            FileTransferProgress(_request, _fileSavePath, _count);
                        }
                    }
                    else if (_count != _request.fileLen)
                    {
                        // Closed part way, with a count that differs from fileLen: the send-cancel
                        // event is raised and the partial file is removed. When the count equals
                        // fileLen nothing is done here, since the file was closed when the last
                        // chunk arrived.
                        if (null != FileTransferProgressSendCancel)
                        {
                            FileTransferProgressSendCancel(_request);
                        }

                        fs.Close();

                        // 删除下载了一大半的文件
                        File.Delete(_fileSavePath);
                    }

                    client.Close();

                    posReceiveDone.Set();

                    Console.WriteLine("bytesRead====" + bytesRead);
                }
            }
            catch (IOException ex)
            {
                // An IOException is only logged, and the socket, file and wait are left as they
                // are.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                // Any other failure closes the socket and the file, deletes the file and releases
                // the wait.
                Loger.Error(ex);

                if (_socket != null)
                {
                    _socket.Close();
                }

                posReceiveDone.Set();

                fs.Close();

                File.Delete(_fileSavePath);

                Console.WriteLine("FileRev ERROR=" + ex.Message);
            }
        }
    }
}
