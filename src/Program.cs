namespace EasyVCT
{
    using System;

    /// <summary>
    /// The start: runs the main window through Module1.WinMain.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static unsafe int Main()
        {
            return Module1.WinMain(null, null, null, 0);
        }
    }
}
