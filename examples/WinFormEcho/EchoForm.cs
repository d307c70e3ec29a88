/*
 * A WinForms window run as a component through WinFormComBase: the constructor passes adapterInfo
 * and cInfo to Init and builds a label, text box and button, and Create runs it as the calling
 * thread's message loop. On init it subscribes to "quote". Events and the settext and close
 * methods change the controls through OnUi, which holds actions until the window handle exists.
 * The button and an async send request both go through Send, which passes the last known text on
 * as an async "text" call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CSharpAdaptor;
using DataAdaptor;

namespace WinFormEcho
{
    /// <summary>
    /// A WinForms component: shows the text it is given and sends it to core or to another component.
    /// </summary>
    public class EchoForm : WinFormComBase
    {
        private readonly TextBox m_text = new TextBox();
        private readonly Label m_label = new Label();
        /// <summary>
        /// Send reads this string rather than the TextBox, so it never touches the control; typing
        /// and settext both keep it current.
        /// </summary>
        private string m_sText = "";
        /// <summary>
        /// Holds actions that came before the window handle existed; the list is also the lock
        /// shared by OnUi and OnHandleCreated.
        /// </summary>
        private readonly List<MethodInvoker> m_pending = new List<MethodInvoker>();

        public EchoForm(AdapterInfo adapterInfo, ref CreateInfo cInfo)
        {
            this.Init(adapterInfo, ref cInfo);
            Text = cInfo.sInstanceName;
            m_label.Dock = DockStyle.Top;
            m_text.Dock = DockStyle.Top;
            m_text.TextChanged += (s, e) => m_sText = m_text.Text;
            Button send = new Button { Text = "Send to core", Dock = DockStyle.Top };
            send.Click += (s, e) => Send("core");
            // With DockStyle.Top the control added last sits highest, so the label ends up above
            // the text box and the button below it.
            Controls.Add(send);
            Controls.Add(m_text);
            Controls.Add(m_label);
        }

        public static void Create(AdapterInfo adapterInfo, ref CreateInfo cInfo)
        {
            // Application.Run blocks until the form closes, so Create returns only then.
            Application.Run(new EchoForm(adapterInfo, ref cInfo));
        }

        public override SortedSet<string> GetEventList()
        {
            return new SortedSet<string> { "quote" };
        }

        protected override int OnInitComponet()
        {
            Log("OnInitComponet");
            return SubEvent("quote", CoreEventLevel.GLOBAL, "", true);
        }

        protected override int OnCloseComponent()
        {
            Log("OnCloseComponent");
            return 0;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // PreClose runs before the base method raises the FormClosing event to its handlers.
            PreClose();
            base.OnFormClosing(e);
        }

        protected override int HandleEvent(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            Log("HandleEvent " + sSrcName + " " + sFuncName + " " + pParam.GetDataString("text"));
            // The lambda reads pParam only when it runs on the form's thread, not now, unlike
            // settext, which copies its text first.
            OnUi(() => m_label.Text = sFuncName + ": " + pParam.GetDataString("text"));
            return 0;
        }

        protected override int HandleMethod(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            Log("HandleMethod " + sSrcName + " " + sFuncName + " " + pParam.GetDataString("text"));
            if (sFuncName == "settext")
            {
                // Copied once: the queued action sets exactly this value, and m_sText changes at
                // once, so a Send before the box updates already carries it.
                string text = pParam.GetDataString("text");
                m_sText = text;
                OnUi(() => m_text.Text = text);
                // Only settext gets a reply value; close and unknown names just return 0.
                pParam.SetData("reply", "ok");
            }
            else if (sFuncName == "close")
            {
                OnUi(Close);
            }
            return 0;
        }

        protected override int HandleMethodAsync(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            Log("HandleMethodAsync " + sSrcName + " " + sFuncName + " " + pParam.GetDataString("text"));
            if (sFuncName == "send")
            {
                return Send(pParam.GetDataString("to"));
            }
            return 0;
        }

        protected override int HandleMethodResp(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            Log("HandleMethodResp " + sSrcName + " " + sFuncName);
            return 0;
        }

        private int Send(string sDestName)
        {
            CSharpUIData data = new CSharpUIData();
            data.SetData("text", m_sText);
            return CallMethodASync(sDestName, "text", data);
        }

        /// <summary>
        /// Runs the action on the form's thread; messages may come before the form has its window.
        /// </summary>
        private void OnUi(MethodInvoker action)
        {
            // Without the lock an action could be added after OnHandleCreated has flushed and
            // cleared the list, and would then never run.
            lock (m_pending)
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(action);
                }
                else
                {
                    m_pending.Add(action);
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lock (m_pending)
            {
                foreach (MethodInvoker action in m_pending)
                {
                    // BeginInvoke posts in list order, so held actions run in the order they came.
                    BeginInvoke(action);
                }
                m_pending.Clear();
            }
        }

        private void Log(string text)
        {
            Console.WriteLine("[" + GetInstanceName() + "] " + text);
        }
    }
}
