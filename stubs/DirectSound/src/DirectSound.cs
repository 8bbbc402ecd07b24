// Stand-in for Managed DirectX's DirectSound capture (Microsoft.DirectX.DirectSound), the members that the client's
// Controls/Audio/SoundRecord calls: one capture device that records silence. A started capture buffer is a ring of
// BufferBytes whose capture position advances with the clock at the format's AverageBytesPerSecond; each notification
// position it passes signals its event, as the sound card's driver would.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Microsoft.DirectX.DirectSound
{
    public class DirectXException : Exception
    {
        public DirectXException(string message) : base(message)
        {
        }
    }

    public enum WaveFormatTag : short
    {
        Pcm = 1
    }

    public enum LockFlag
    {
        None = 0
    }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag { get; set; }
        public short Channels { get; set; }
        public int SamplesPerSecond { get; set; }
        public int AverageBytesPerSecond { get; set; }
        public short BlockAlign { get; set; }
        public short BitsPerSample { get; set; }
    }

    public struct BufferPositionNotify
    {
        public int Offset;
        public IntPtr EventNotifyHandle;
    }

    public class DeviceInformation
    {
        public Guid DriverGuid { get; internal set; }
        public string Description { get; internal set; }
    }

    /// <summary>The capture devices: the one stand-in device.</summary>
    public class CaptureDevicesCollection
    {
        internal static readonly Guid StandInDevice = new Guid("6a3c3b8e-0d1f-4c55-9a43-5f1c0e2a7b01");

        private readonly List<DeviceInformation> _devices = new List<DeviceInformation>
        {
            new DeviceInformation { DriverGuid = StandInDevice, Description = "Stand-in capture device (silence)" }
        };

        public int Count { get { return _devices.Count; } }

        public DeviceInformation this[int index] { get { return _devices[index]; } }
    }

    public class Capture : IDisposable
    {
        public Capture(Guid driverGuid)
        {
            if (driverGuid != CaptureDevicesCollection.StandInDevice)
            {
                throw new DirectXException("No such capture device: " + driverGuid);
            }
        }

        public void Dispose()
        {
        }
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes { get; set; }
        public WaveFormat Format { get; set; }
    }

    public class CaptureBuffer : IDisposable
    {
        private readonly int _size;
        private readonly int _bytesPerSecond;
        private readonly int _blockAlign;
        private readonly Stopwatch _clock = new Stopwatch();
        private readonly object _lock = new object();
        private long _stoppedAt;
        private Timer _timer;
        private long _signalledUpTo;
        internal BufferPositionNotify[] Positions = new BufferPositionNotify[0];

        public CaptureBuffer(CaptureBufferDescription description, Capture device)
        {
            if (description.BufferBytes <= 0 || description.Format.AverageBytesPerSecond <= 0)
            {
                throw new DirectXException("Invalid capture buffer description");
            }
            _size = description.BufferBytes;
            _bytesPerSecond = description.Format.AverageBytesPerSecond;
            _blockAlign = Math.Max(1, (int)description.Format.BlockAlign);
        }

        /// <summary>Total bytes captured since Start, whole blocks only.</summary>
        private long Captured
        {
            get
            {
                long bytes = _clock.IsRunning ? (long)(_clock.Elapsed.TotalSeconds * _bytesPerSecond) : _stoppedAt;
                return bytes - bytes % _blockAlign;
            }
        }

        public void Start(bool looping)
        {
            lock (_lock)
            {
                _clock.Restart();
                _signalledUpTo = 0;
                _timer = new Timer(_ => Signal(), null, 10, 10);
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                _stoppedAt = Captured;
                _clock.Stop();
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
            Signal();
        }

        /// <summary>The ring's capture and read positions; everything before the read position is captured data.</summary>
        public void GetCurrentPosition(out int capturePosition, out int readPosition)
        {
            long captured = Captured;
            readPosition = (int)(captured % _size);
            capturePosition = readPosition;
        }

        /// <summary>Reads the captured bytes at the offset: silence.</summary>
        public object Read(int bufferStartingLocation, Type returnedDataType, LockFlag flag, params int[] ranks)
        {
            if (returnedDataType != typeof(byte) || ranks.Length != 1 || ranks[0] < 0 || ranks[0] > _size)
            {
                throw new DirectXException("Unsupported read");
            }
            return new byte[ranks[0]];
        }

        /// <summary>Signals the event of every notification position the capture has passed since the last call.</summary>
        private void Signal()
        {
            List<IntPtr> handles = new List<IntPtr>();
            lock (_lock)
            {
                long captured = Captured;
                foreach (BufferPositionNotify position in Positions)
                {
                    if (position.EventNotifyHandle == IntPtr.Zero)
                    {
                        continue;
                    }
                    // the first pass over this position's offset after _signalledUpTo, in the ring's linear time
                    long lap = _signalledUpTo / _size * _size;
                    for (long at = lap + position.Offset; at < captured; at += _size)
                    {
                        if (at >= _signalledUpTo)
                        {
                            handles.Add(position.EventNotifyHandle);
                        }
                    }
                }
                _signalledUpTo = captured;
            }
            foreach (IntPtr handle in handles)
            {
                using (EventWaitHandle ev = new EventWaitHandle(false, EventResetMode.AutoReset))
                {
                    SafeWaitHandle own = ev.SafeWaitHandle;
                    ev.SafeWaitHandle = new SafeWaitHandle(handle, false);
                    ev.Set();
                    ev.SafeWaitHandle = own;
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class Notify : IDisposable
    {
        private readonly CaptureBuffer _buffer;

        public Notify(CaptureBuffer buffer)
        {
            _buffer = buffer;
        }

        public void SetNotificationPositions(BufferPositionNotify[] positionNotify, int numberOfPositions)
        {
            BufferPositionNotify[] positions = new BufferPositionNotify[numberOfPositions];
            Array.Copy(positionNotify, positions, numberOfPositions);
            _buffer.Positions = positions;
        }

        public void Dispose()
        {
            _buffer.Positions = new BufferPositionNotify[0];
        }
    }
}
