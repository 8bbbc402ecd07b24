using IMPP.Cef4CSharp;
using System;
using System.Text;
using Xilium.CefGlue;

namespace IMPlatformClient.Web
{
    /// <summary>
    /// Entry point of the renderer helper process; it subscribes to render process messages and
    /// then starts the browser engine.
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            //订阅
            CefWebRenderProcessHandler.RenderProcessMessageReceived += CefWebRenderProcessHandler_RenderProcessMessageReceived;
            // Init runs after the subscription so the handler is already attached once the engine
            // starts delivering messages.
            CefInitialization.Init();
        }

        /// <summary>
        /// 自定义消息处理逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CefWebRenderProcessHandler_RenderProcessMessageReceived(object sender, IMPP.Cef4CSharp.EventArgs.ProcessMessageEventArgs e)
        {

            CefProcessMessage message = e.Message;
            CefBrowser browser = e.Browser;

            //执行某个js方法
            if (message.Name == "ExecuteJavaScript")
            {
                //要执行的js代码
                string jsCode = message.Arguments.GetString(0);
                // The script always runs in the main frame's page context, not in a child frame.
                CefV8Context v8Context = browser.GetMainFrame().V8Context;
                // V8 values can only be created and called while a context is entered, so Enter
                // comes before any V8 call below.
                v8Context.Enter();
                try
                {
                  
                    // Calling the page's own eval returns the value of the script's last
                    // expression, and a script error is recorded on func, where HasException reads
                    // it.
                    var func = v8Context.GetGlobal().GetValue("eval");
                    var code = CefV8Value.CreateString(jsCode);//creates a new V8 string value. See the V8 reference for the supported string encoding types.
                    var result = func.ExecuteFunctionWithContext(v8Context, func, new []{ code });

                    //result 是执行此js代码的返回值
                    if (func.HasException)
                    {

                        var exception = func.GetException();
                        // Create the message object.
                        CefProcessMessage exceptionMessage = CefProcessMessage.Create("Exception");
                        // Retrieve the argument list object.
                        CefListValue exceptionArgs = exceptionMessage.Arguments;
                        // Populate the argument values.
                        exceptionArgs.SetString(0,exception.Message+" At Line"+ exception.LineNumber);
                        // Error text and line number go back as one string in argument 0 of an
                        // "Exception" message.
                        browser.SendProcessMessage(CefProcessId.Browser, exceptionMessage);
                    }
                    else
                    {
                        // Create the message object.
                        CefProcessMessage resultMessage = CefProcessMessage.Create("JavascriptExecutedResult");
                        // Retrieve the argument list object.
                        CefListValue resultArgs = resultMessage.Arguments;
                        // Populate the argument values.
                        resultArgs.SetString(0, result.GetStringValue());
                        // Use PID_BROWSER instead here
                        browser.SendProcessMessage(CefProcessId.Browser, resultMessage);
                    }

                

                   
                }
                catch
                {
                }
                finally
                {
                    v8Context.Exit();
                }
            }
     
        }
    }
}
