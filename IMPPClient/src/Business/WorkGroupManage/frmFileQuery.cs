/*
 * Implements a search box for a chat room's shared files that queries once typing pauses and
 * reports results through QueryFileCompletedEvent. Each text change records a timestamp and starts
 * a 10 ms timer. Once 500 ms pass with no further change, the timer stops and StartSearch(0) runs
 * a BackgroundWorker that asks the work-group service for one page of 20 files.
 * UpdateControlsState switches between the watermark label and the editable text box, and the
 * icon, when acting as a clear button, raises CearFileEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.UI;
using IMPP.Common;
using Utilities.Lib.Base;
using System.Linq;

namespace IMPP.Client.Business.WorkGroupManage
{
    public partial class frmFileQuery : CCSkinMain
    {
        private enum ButtonState
        {
            Search = 0,
            Close,
        }

        public event QueryFileCompletedHandler QueryFileCompletedEvent;
        public event CearFileHandler CearFileEvent;

        private ButtonState _buttonState;
        /// <summary>
        /// This negative offset is added to the current time: a search starts only when Now minus
        /// 500 ms is at or after the last change. Typing at 0 ms and again at 300 ms moves _inputDt
        /// to 300, so the first tick at or after 800 ms searches.
        /// </summary>
        private double _overTime = -500;
        private DateTime _inputDt;
        private System.Timers.Timer _inputTimer;
        private frmReserveChatRoom _parentChatRoom = null;
        private bool _isManagerRole = false;
        /// <summary>
        /// Page size. A search from startRows passes startRows and startRows + 20 to the service;
        /// for example, a start of 20 passes 20 and 40.
        /// </summary>
        private const int _queryCount = 20;
        private BackgroundWorker backSearchWorker = new BackgroundWorker();
        /// <summary>
        /// 清空搜索语句之前的文件列表?
        /// </summary>
        private bool _isClearFileList = true;
        public frmFileQuery(frmReserveChatRoom parentChatRoom,bool isManagerRole)
        {
            InitializeComponent();
            _parentChatRoom = parentChatRoom;
            _isManagerRole = isManagerRole;
            _buttonState = ButtonState.Search;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the elapsed handler
            // reaches the worker through the Invoke in StartSearch.
            _inputTimer = new System.Timers.Timer();

            _inputTimer.Interval = 10;
            _inputTimer.Elapsed += new System.Timers.ElapsedEventHandler(inputTimer_Elapsed);
            skinAlphaTxt.ImeMode = ImeMode.Hangul;
            backSearchWorker.DoWork += new DoWorkEventHandler(backSearchWorker_DoWork);
            backSearchWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackSearchWorker_RunWorkerCompleted);
            // Without this setting, the CancelAsync calls in the error path and on disposal would
            // throw InvalidOperationException.
            backSearchWorker.WorkerSupportsCancellation = true;

            //添加失去焦点事件
            this.skinAlphaTxt.LostFocus += new EventHandler(skinAlphaTxt_LostFocus);
            this.Disposed += new EventHandler(FrmFuzzyQuery_Disposed);
            this.BackColor = Color.FromArgb(249, 249, 249);
        }

        private void backSearchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // DoWork runs off the UI thread, so the box text is read through Invoke and
                // trimmed before it is checked.
                string inputText = (string)this.Invoke(new Func<string>(() => this.skinAlphaTxt.Text.Trim()));
                string queryFileName = RegValue.ReplaceIllegalChat(inputText);
                // A query is sent only when ReplaceIllegalChat leaves the text unchanged.
                // Otherwise e.Result stays null and the completed event receives a null list.
                if (queryFileName.Equals(inputText))
                {
                    IFileWebService fileWebClient =  ServiceManager.WorkGroupService;
                    string jinfo = _parentChatRoom._chatRoom.ChatRoomJid.getBareJid();
                    int startRows = (int)e.Argument;
                    // This is true only for a start of 0, the value the timer uses; paging calls
                    // with any other start pass false along with their results.
                    _isClearFileList = startRows == 0;
                    e.Result = fileWebClient.searchMucShareFileListByName(jinfo, queryFileName, "desc", startRows, startRows + _queryCount).ToList ();
                }
            }
            catch (Exception ex)
            {
                backSearchWorker.CancelAsync();
                Utilities.Lib.Base.NLog.Loger.Error("frmFileQuery:backSearchWorker_DoWork", ex);
            }
        }

        private void BackSearchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread the worker was started from. The cast yields null when no
            // query was made.
            List<FileInfoDTO> fileList = (List<FileInfoDTO>)e.Result;
            if (QueryFileCompletedEvent != null)
            {
                QueryFileCompletedEvent(fileList, _isClearFileList);
            }
        }

        /// <summary>
        /// 失去焦点事件
        /// </summary>
        private void skinAlphaTxt_LostFocus(object sender, EventArgs e)
        {
            // An empty box on losing focus sets Close first, so UpdateControlsState takes its
            // Close branch: it hides the text box, shows the watermark and returns the state to
            // Search.
            if (this.skinAlphaTxt.Text.Trim() == string.Empty)
            {
                this._buttonState = ButtonState.Close;
                UpdateControlsState();
            }
        }

        /// <summary>
        /// 释放时处理
        /// </summary>
        private void FrmFuzzyQuery_Disposed(object sender, EventArgs e)
        {
            //移除失去焦点事件
            this.skinAlphaTxt.LostFocus -= new EventHandler(skinAlphaTxt_LostFocus);
            // Cancellation is requested only while a search is running; an idle worker is left
            // untouched.
            if (this.backSearchWorker.IsBusy)
            {
                this.backSearchWorker.CancelAsync();
                this.backSearchWorker.Dispose();
            }
        }

        /// <summary>
        /// 定时器搜索
        /// </summary>
        private void inputTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Fires on the first tick at least 500 ms after the last text change. The timer is
                // stopped before searching, so one pause in typing produces one search.
                if (System.DateTime.Now.AddMilliseconds(_overTime) >= _inputDt)
                {
                    this._inputTimer.Stop();
                    if (this._parentChatRoom != null)
                    {
                        // The room is told to reset before page 0 is requested.
                        this._parentChatRoom.ResetStartRows();
                    }
                    StartSearch(0);
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("frmFileQuery:inputTimer_Elapsed", ex);
            }
        }

        private void skinLblWaterTxt_MouseUp(object sender, MouseEventArgs e)
        {
            this.UpdateControlsState();
        }

        private void skinAlphaTxt_TextChanged(object sender, EventArgs e)
        {
            string queryName = RegValue.ReplaceErrStr(this.skinAlphaTxt.Text.Trim());
            // The search is decided by ReplaceErrStr's output: if that is empty, both branches
            // stop the timer so no pending search fires.
            if (Encoding.UTF8.GetBytes(queryName).Length != 0)
            {
                _inputDt = System.DateTime.Now;
                _inputTimer.Start();
            }
            else //删除时
            {
                if (this.skinAlphaTxt.Text.Trim() == string.Empty)
                {
                    this._inputTimer.Stop();
                }
                else
                {
                    this._inputTimer.Stop();
                }
            }
        }

        private void skinAlphaTxt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                return;
            }
        }

        private void skinPBImg_Click(object sender, EventArgs e)
        {
            // The icon acts only as a clear button. In Search state a click does nothing; in Close
            // state it raises CearFileEvent, and UpdateControlsState then clears the text and
            // shows the watermark again.
            if (this._buttonState == ButtonState.Close)
            {
                //单击清除按钮
                if (this.CearFileEvent != null)
                {
                    this.CearFileEvent();
                }
                this.UpdateControlsState();
            }
        }

        private void FrmFuzzyQuery_MouseUp(object sender, MouseEventArgs e)
        {
            // Clicking the form while the watermark shows opens the text box; in Close state the
            // click leaves the box as it is.
            if (this._buttonState == ButtonState.Search)
            {
                this.UpdateControlsState();
            }
        }

        /// <summary>
        /// A request made while a search is already running is dropped, not queued. Calls from
        /// other threads, such as the timer's, go through Invoke so RunWorkerAsync starts on the UI
        /// thread and its completed event returns there.
        /// </summary>
        public void StartSearch(int startRows)
        {
            if (this.InvokeRequired && !this.IsDisposed)//跨线程访问
            {
                //在UI线程执行代码
                this.Invoke(new Action(() =>
                {
                    if (!this.backSearchWorker.IsBusy)
                    {
                        this.backSearchWorker.RunWorkerAsync(startRows);
                    }
                }));
            }
            else
            {
                if (!this.backSearchWorker.IsBusy)
                {
                    this.backSearchWorker.RunWorkerAsync(startRows);
                }
            }
        }

        /// <summary>
        /// Each call switches to the other mode and leaves _buttonState opposite to its starting
        /// value.
        /// </summary>
        private void UpdateControlsState()
        {
            if (this._buttonState == ButtonState.Search)
            {
                this.skinLblWaterTxt.Visible = false;
                this.skinPBImg.Image = ResManager<Image>.Resource("fileSearch_close_normal");
                this.skinAlphaTxt.Visible = true;
                this._buttonState = ButtonState.Close;
                this.skinAlphaTxt.Focus();
                this.toolTipInfo.SetToolTip(this.skinPBImg, "清除");
            }
            else if (this._buttonState == ButtonState.Close)
            {
                this.skinLblWaterTxt.Visible = true;                
                this.skinPBImg.Image = ResManager<Image>.Resource("fileSearch_search_normal");
                this.skinAlphaTxt.Visible = false;
                // Clearing the text raises TextChanged with empty text, which stops the input
                // timer so no search follows.
                this.skinAlphaTxt.Text = string.Empty;
                this.Focus();
                this._buttonState = ButtonState.Search;
                this.toolTipInfo.SetToolTip(this.skinPBImg, "");
            }
        }
    }
}
