/*
 * Records mono 16-bit PCM audio from the first DirectSound capture device into a WAV file. Callers
 * get the single shared instance from CreateInstance, set the target path with SetFileName, then
 * call RecStart and later RecStop. RecStart resets state and writes a WAV header with zero length
 * fields. It then allocates a circular capture buffer split into cNotifyNum chunks and starts a
 * background thread that wakes on each chunk notification to append whole chunks to the file. That
 * thread and RecStop share the read offset, writer and byte count, and take turns through
 * mCaptureLock. RecStop writes out the remaining whole chunks and patches the two length fields
 * before closing the file.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Controls.Audio
{
	/// <summary>
	/// 录制声音类
	/// 采用directx的directsound进行组件开发
	/// </summary>
	public class SoundRecord
	{
		#region 成员变量

		//录音缓冲的通知点数
		public const int cNotifyNum = 16;		
		//上次录到的音符的偏移位置
		private int mNextCaptureOffset;
		//录音缓冲的大小
		private int mBufferSize;			
		//录制的文件名
		private string mFileName = string.Empty;	
		//波形文件类
		private FileStream mWaveFile;	
		//用于写文件的二进制写入器
		private BinaryWriter mWriter;	
		//录音设备
		private Capture mCapDev;			
		//录音缓冲区
		private CaptureBuffer mRecBuffer;
		//录音缓冲区通知点
		private Notify mNotify;				
		//录音格式
		private WaveFormat mWavFormat;
		//录制的音符的数目
		private int mSampleCount;			
		//录音缓冲的一个通知点大小
		private int mNotifySize;
		//线程监视缓冲区中的录音内容
		private Thread mNotifyThread;
		//激发线程执行录音操作的事件
		private AutoResetEvent mNotificationEvent;
		//保护录音数据拷贝的锁
		private readonly object mCaptureLock = new object();

        /// <summary>
        /// False from the start of RecStart until RecStop finishes, and set back to true if
        /// RecStart throws, so callers can tell whether a recording is in progress.
        /// </summary>
        private bool _isFree = true;
        public bool IsFree
        {
            get
            {
                return _isFree;
            }
        }
		#endregion

		#region 构造函数

        /// <summary>
        /// Private, so instances come only from CreateInstance; it throws when no capture device
        /// exists, and that exception reaches the caller of CreateInstance.
        /// </summary>
        private SoundRecord()
        {
            //初始化声卡基本信息
            InitCaptureDevice();

            //创建录音格式
            mWavFormat = CreateWaveFormat();
        }

		/// <summary>
		/// 初始化类型的变量
		/// </summary>
        private void InitProperties()
        {
            mNextCaptureOffset = 0;
            mSampleCount = 0;
            mNotifySize = 0;
            mBufferSize = 0;
            mWaveFile = null;
            mWriter = null;
            mCapDev = null;
            mRecBuffer = null;
            mNotify = null;
            // The old event is kept so it can be signaled after the field is cleared: a WaitThread
            // blocked on it wakes, sees its event no longer matches mNotificationEvent, and exits
            // rather than reading a buffer that is being replaced.
            AutoResetEvent oldEvent = mNotificationEvent;
            // Clearing this lets InitNotifications start a fresh thread for the new recording.
            mNotifyThread = null;
            mNotificationEvent = null;
            if (oldEvent != null)
                oldEvent.Set();

            //初始化声卡基本信息
            InitCaptureDevice();

            //创建录音格式
            mWavFormat = CreateWaveFormat();
        }

        /// <summary>
        /// 声音录制声明
        /// </summary>
        private static SoundRecord _soundRecord = null;
        private static object _obj = new object();
        public static SoundRecord CreateInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each creating one.
            if (_soundRecord == null)
             {
                lock (_obj)
                 {
                    if (_soundRecord == null)
                     {
                        try
                        {
                            _soundRecord = new SoundRecord();
                        }
                         catch (Exception e)
                        {
                            throw e;
                        }
                    }
                }
            }

            return _soundRecord;
        }

		/// <summary>
		/// 设置录音文件名为filename
		/// <param name="filename">新的目标文件名</param>
		/// </summary>
        public void SetFileName(string filename)
        {
            // Must be called before RecStart, because CreateSoundFile opens this path with
            // FileMode.Create, replacing any existing file.
            mFileName = filename;
        }

		#endregion

		#region 声音的录制
		/// <summary>
		/// 录音设备初始化，开始录音
		/// </summary>
		public void RecStart()
		{            
			try
			{
                _isFree = false;
                // Order matters: the header must precede the data, the buffer must exist before
                // InitNotifications (which throws otherwise), and capture starts last; Start(true)
                // loops over the circular buffer.
                this.InitProperties();
                this.CreateSoundFile();     //创建音频文件
                this.CreateCaptureBuffer(); //创建录音缓冲区
                this.InitNotifications();   //创建通知      
                //启动录音缓冲区采集和录制音频数据
                mRecBuffer.Start(true);    
			}
			catch(Exception e)
			{
                _isFree = true;
                throw e;
			}
		}

		/// <summary>
		/// 停止录音过程
		/// </summary>
        public void RecStop()
        {
            try
            {
                if (mNotificationEvent != null)
                {
                    // Wakes the thread so it can write a chunk; the lock below stops it and the
                    // final read from writing at the same time.
                    mNotificationEvent.Set();
                }
                //停止录音设备
                mRecBuffer.Stop();    
                //得到所录制的声音
                lock (mCaptureLock)
                    this.RecordCapturedData();
                //写录音数据的长度信息
                mWriter.Seek(4, SeekOrigin.Begin);
                // The RIFF size counts everything after its own 8 bytes: the 36 remaining header
                // bytes plus mSampleCount data bytes.
                mWriter.Write(mSampleCount + 36);
                //写样本数据的长度信息
                mWriter.Seek(40, SeekOrigin.Begin);
                // Offset 40 is the data chunk length field, right before the samples at offset 44.
                mWriter.Write(mSampleCount);

                //关闭打开的文件
                mWriter.Close();
                mWaveFile.Close();

                //将这些类型设置为空，下次录音时能够开辟新的资源来录音
                mWriter = null;
                mWaveFile = null;
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown; the finally still marks the recorder free.
                Loger.Error(e);
            }
            finally
            {
                _isFree = true;
            }
        }
		#endregion

		#region 声音录制时必须引用的几个方法
		/// <summary>
		/// 初始化录音设备
		/// </summary>
        private bool InitCaptureDevice()
        {
            CaptureDevicesCollection devices = new CaptureDevicesCollection();
            Guid deviceGuid = Guid.Empty;
            // Only the first enumerated capture device is used.
            if (devices.Count > 0)
                deviceGuid = devices[0].DriverGuid;
            else
            {
                throw new Exception("自定义错误：系统中没有音频捕捉设备。");
            }
            try
            {
                mCapDev = new Capture(deviceGuid);
            }
            catch (DirectXException e)
            {
                throw e;
            }
            return true;
        }

		
		/// <summary>
		/// 创建录音格式 
		/// </summary>
        private WaveFormat CreateWaveFormat()
        {
            WaveFormat format = new WaveFormat();
            format.FormatTag = WaveFormatTag.Pcm;
            format.SamplesPerSecond = 8000;
            // BitsPerSample comes from cNotifyNum, giving 16-bit samples: BlockAlign = 1 * (16 /
            // 8) = 2 bytes and AverageBytesPerSecond = 2 * 8000 = 16000.
            format.BitsPerSample = cNotifyNum;
            format.Channels = 1;
            format.BlockAlign = (short)(format.Channels * (format.BitsPerSample / 8));
            format.AverageBytesPerSecond = format.BlockAlign * format.SamplesPerSecond;
            return format;
        }

		/// <summary>
		/// 创建录音缓冲区
		/// </summary>
        private void CreateCaptureBuffer()
        {
            CaptureBufferDescription desc = new CaptureBufferDescription();

            //如果mNotify非空，释放资源
            if (null != mNotify)
            {
                mNotify.Dispose();
                mNotify = null;
            }

            //如果mRecBuffer非空，释放资源
            if (null != mRecBuffer)
            {
                mRecBuffer.Dispose();
                mRecBuffer = null;
            }

            // Example: 16000 / 8 = 2000, above 1024, so mNotifySize is 2000; 2000 % 2 is 0 so it
            // stays, and mBufferSize = 2000 * 16 = 32000 bytes, two seconds of audio. Rounding to
            // BlockAlign keeps chunks on whole samples.
            mNotifySize = 1024 > (mWavFormat.AverageBytesPerSecond / 8) ? 1024 : (mWavFormat.AverageBytesPerSecond / 8);
            mNotifySize -= mNotifySize % mWavFormat.BlockAlign;
            mBufferSize = mNotifySize * cNotifyNum;

            desc.BufferBytes = mBufferSize;
            desc.Format = mWavFormat;

            //创建录音缓冲区
            mRecBuffer = new CaptureBuffer(desc, mCapDev);
            mNextCaptureOffset = 0;
        }
        /// <summary>
        /// 初始化通知位置
        /// </summary>
        private bool InitNotifications()
        {
            if (null == mRecBuffer)
            {
                throw new Exception("自定义错误：未创建录音缓冲区。");
            }
            //创建一个通知事件，当缓冲队列满的时候触发
            mNotificationEvent = new AutoResetEvent(false);
            //创建一个线程管理缓冲区事件
            if (mNotifyThread == null)
            {
                mNotifyThread = new Thread(new ThreadStart(this.WaitThread));
                mNotifyThread.IsBackground = true;
                mNotifyThread.Start();
            }
            // Only the first cNotifyNum entries are filled and passed; each offset is a chunk's
            // last byte (1999, 3999, ... 31999 with the sizes above), so the event fires once per
            // filled chunk.
            BufferPositionNotify[] PositionNotify = new BufferPositionNotify[cNotifyNum + 1];

            for (int i = 0; i < cNotifyNum; i++)
            {
                PositionNotify[i].Offset = mNotifySize * i + mNotifySize - 1;
                PositionNotify[i].EventNotifyHandle = mNotificationEvent.SafeWaitHandle.DangerousGetHandle();
            }

            mNotify = new Notify(mRecBuffer);
            mNotify.SetNotificationPositions(PositionNotify, cNotifyNum);

            return true;
        }
        /// <summary>
        /// 记录录制的音频文件
        /// </summary>
        private void RecordCapturedData()
        {
            byte[] CaptureData = null;
            int ReadPos = 0;
            int CapturePos = 0;
            int LockSize = 0;

            try
            {
                mRecBuffer.GetCurrentPosition(out CapturePos, out ReadPos);
                // Example: mNextCaptureOffset 30000 and ReadPos 4500 give -25500, wrapped to 6500
                // by adding 32000, then rounded down to 6000 so only whole chunks are written;
                // less than one chunk returns without writing.
                LockSize = ReadPos - mNextCaptureOffset;
                if (LockSize < 0)
                    LockSize += mBufferSize;
                LockSize -= (LockSize % mNotifySize);
                if (0 == LockSize)
                    return;
            }
            catch (Exception)
            {
                // A device failure on the notification thread ends that thread; on any other
                // thread it is thrown as a new exception.
                if (Thread.CurrentThread == mNotifyThread)
                    Thread.CurrentThread.Abort();
                throw new Exception("自定义错误：音频设备出现故障，请检查设备是否已经正确连接。");
            }

            try
            {
                CaptureData = (byte[])mRecBuffer.Read(mNextCaptureOffset, typeof(byte), LockFlag.None, LockSize);
                this.mWriter.Write(CaptureData, 0, CaptureData.Length);
                // mSampleCount counts bytes, which is what the data length field patched in
                // RecStop expects.
                this.mSampleCount += CaptureData.Length;

                this.mNextCaptureOffset += CaptureData.Length;
                // Continuing the example: 30000 + 6000 = 36000, and 36000 % 32000 = 4000.
                this.mNextCaptureOffset %= mBufferSize; /* Circular buffer */
            }
            catch (Exception err)
            {
                Loger.Error(err);
            }
        }

		/// <summary>
		/// 使线程等待缓冲区事件的发生 
		/// </summary>
        private void WaitThread()
        {
            // Captured once so the thread can tell when InitProperties has replaced the event.
            AutoResetEvent notificationEvent = mNotificationEvent;
            while (true)
            {
                // Waits with no timeout; the thread only proceeds when a notification, RecStop or
                // a new RecStart signals it.
                notificationEvent.WaitOne(-1, true);
                // A signal from RecStop leaves the field unchanged, so the thread goes on to write
                // a chunk; only a replaced event makes it exit.
                if (notificationEvent != mNotificationEvent)
                    return;

                lock (mCaptureLock)
                    this.RecordCapturedData();
            }
        }
		
		/// <summary>
		/// 创建波形数据文件
		/// </summary>
        private void CreateSoundFile()
        {
            // Open up the wave file for writing.
            mWaveFile = new FileStream(this.mFileName, FileMode.Create);
            // Every write goes through mWriter, which RecordCapturedData and RecStop also use, so
            // the file stays open until RecStop closes it.
            mWriter = new BinaryWriter(mWaveFile);

            char[] RIFFType = new char[4]{'R','I','F','F'};
            char[] WAVEType = new char[4]{'W','A','V','E'};
            char[] WAVFmtType = new char[4]{'f','m','t',' '};

            short meg = 1;
            // syt is the fmt chunk length 16, taken from cNotifyNum; meg is the PCM format tag 1.
            int syt = cNotifyNum;
            int JiuYT = 0;
            int supTime = 0;
            short hyt = 0;
            // hyt is the block alignment in bytes per frame: 1 for 8-bit mono, 2 for 8-bit stereo
            // or 16-bit mono, 4 for 16-bit stereo; with the format above it is 2.
            if (8 == mWavFormat.BitsPerSample && 1 == mWavFormat.Channels)
                hyt = 1;
            else if ((8 == mWavFormat.BitsPerSample && 2 == mWavFormat.Channels) ||
                    (cNotifyNum == mWavFormat.BitsPerSample && 1 == mWavFormat.Channels))
                hyt = 2;
            else if (cNotifyNum == mWavFormat.BitsPerSample && 2 == mWavFormat.Channels)
                hyt = 4;

            

            char[] DATAType = new char[4] { 'd', 'a', 't', 'a' };
            

            // Write file header
            mWriter.Write(RIFFType);    // 'RIFF'
            // Zero placeholder that RecStop overwrites at offset 4.
            mWriter.Write(JiuYT);    // Length
            mWriter.Write(WAVEType);    // File type

            // Write WAVE format chunk
            mWriter.Write(WAVFmtType);         // 'fmt '
            mWriter.Write(syt);         // Length of format chunk (16)
            mWriter.Write(meg);          // FormatTag
            mWriter.Write(mWavFormat.Channels);         // Channels
            mWriter.Write(mWavFormat.SamplesPerSecond);         // SamplesPerSec
            mWriter.Write(mWavFormat.AverageBytesPerSecond);            // AvgBytesPerSec
            mWriter.Write(hyt);          // BlockAlign
            mWriter.Write(mWavFormat.BitsPerSample);            // BitsPerSample
            // Write the 'data' chunk header
            mWriter.Write(DATAType);       // 'data'
            // Zero placeholder that RecStop overwrites at offset 40.
            mWriter.Write(supTime);           // Length of data chunk (to be filled in later)
        }
		#endregion
	}
}
