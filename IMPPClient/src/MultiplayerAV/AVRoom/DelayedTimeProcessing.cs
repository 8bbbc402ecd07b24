/*
 * Keeps a process-wide delayed-prompt flag that stays true for about three seconds after it is
 * set, plus a slot where callers store and read a pending DelayedTimeAVRoom. Setting DelayedPrompt
 * to true starts a fresh System.Timers.Timer. Its Elapsed handler runs on a thread-pool thread,
 * clears the flag and drops the timer. DelayedTimeAVRoom is a plain record of the room and chat
 * room JIDs, the member list and the room settings.
 */
using System.Collections.Generic;
using System.Timers;

namespace IMPP.Client.MultiplayerAV.AVRoom
{
    public class DelayedTimeProcessing
    {
        private Timer _delayedTimer;
        /// <summary>
        /// Instance creates this lazily, and the private constructor leaves that getter as the only
        /// way to get an object.
        /// </summary>
        private static DelayedTimeProcessing _instance;

        public static DelayedTimeProcessing Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DelayedTimeProcessing();
                }
                return _instance;
            }
        }
        private bool _delayedPrompt;

        public DelayedTimeAVRoom DelayedTimeAVRoom { get; set; }

        public bool DelayedPrompt
        {
            get
            {
                return _delayedPrompt;
            }
            set
            {
                if (value)
                {
                    // An earlier timer is stopped and disposed first, so setting true again
                    // restarts the 3000 ms window rather than stacking timers.
                    if (_delayedTimer != null)
                    {
                        _delayedTimer.Stop();
                        _delayedTimer.Dispose();
                    }
                    _delayedTimer = new Timer();
                    _delayedTimer.Interval = 3000;
                    _delayedTimer.Elapsed += new ElapsedEventHandler(_delayedTimer_Elapsed);
                    _delayedTimer.Start();
                }
                // Setting false only clears the flag; a running timer keeps going and clears it
                // again when it fires.
                _delayedPrompt = value;
            }
        }
        private DelayedTimeProcessing()
        { 
        }

        void _delayedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Timer timer = (Timer)sender;
            // A replaced timer may still raise Elapsed. Comparing it with the current timer keeps
            // that stale event from clearing a newer prompt, while the stale timer is still
            // stopped and disposed below.
            if (timer == _delayedTimer)
            {
                _delayedPrompt = false;
                _delayedTimer = null;
            }
            // AutoReset is true by default, so stopping the timer here makes each one fire only
            // once.
            timer.Stop();
            timer.Dispose();
        }
    }


    public class DelayedTimeAVRoom
    {
        public string RoomJID { get; set; }
        public string ChatRoomJID { get; set; }
        public List<string> MemberList { get; set; }
        public PatternEnum Pattern { get; set; }
        public ChatRoomTypeEnum ChatRoomType { get; set; }
        public OperationTypeEnum OperationType { get; set; }

        public DelayedTimeAVRoom()
        {}

        public DelayedTimeAVRoom(string roomJID, string chatRoomJID, List<string> memberList, PatternEnum pattern, ChatRoomTypeEnum chatRoomType, OperationTypeEnum operationType)
        {
            RoomJID = roomJID;
            ChatRoomJID = chatRoomJID;
            // The caller's list reference is stored, not a copy, so later changes to that list
            // show here.
            MemberList = memberList;
            Pattern = pattern;
            ChatRoomType = chatRoomType;
            OperationType = operationType;
        }
    }
}
