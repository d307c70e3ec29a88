using System;

namespace Product.IntelligenceTrade
{
    public static class Startup
    {
        [STAThread]
        public static void Main(string[] args)
        {
            IntelligenceApplication.RunInstance(args);
        }
    }
}
