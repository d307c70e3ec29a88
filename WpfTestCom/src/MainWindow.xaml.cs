/*
 * Hosts a WPF window through the WPFComBase adaptor. Create starts an Application and runs the
 * window, whose constructor initialises the base from the adapter info before building the XAML. A
 * button click sends an asynchronous "switchtab" request to "Framework". Incoming synchronous
 * "showmsg" calls are logged and answered through their own parameter object.
 */
using System;
using DataAdaptor;
using CSharpAdaptor;
using System.Windows;


namespace WpfTestCom
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : WPFComBase
    {
        public MainWindow(AdapterInfo adapterInfo, ref CreateInfo cInfo)
        {
            // The adaptor setup runs before InitializeComponent, so the base is configured before
            // any XAML element exists.
            this.Init(adapterInfo, ref cInfo);
            InitializeComponent();
        }

        [STAThread]
        public static void Create(AdapterInfo adapterInfo, ref CreateInfo cInfo)
        {
            var app = new Application();
            var win = new MainWindow(adapterInfo, ref cInfo);
            // Run blocks until the application shuts down.
            app.Run(win);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CSharpUIData data = new CSharpUIData();
            data.SetData("funcid", "2-1");
            //发送异步消息
            this.CallMethodASync("Framework", "switchtab", data);
        }

        protected override int HandleEvent(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            return 0;
        }

        protected override int HandleMethod(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            // Any other function name leaves pParam unchanged and still returns 0.
            if(sFuncName == "showmsg")
            {
                string msg = pParam.GetDataString("msg");
                Console.WriteLine("我收到信息了："+msg);
                //回参为CSharpUIData类型，设置回参
                pParam.SetData("msg", "你好");
            }
            return 0;
        }

        protected override int HandleMethodAsync(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            return 0;
        }

        protected override int HandleMethodResp(string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            return 0;
        }
    }
}
