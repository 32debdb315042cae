namespace AudioViewer
{
    static class Program
    {
        /// <summary>
        /// AudioViewer.exe [FILE]: opens the sound editor, with FILE when one is given.
        /// </summary>
        static void Main(string[] args)
        {
            AudioiVieverFormThread.Show(args.Length > 0 ? args[0] : null).Join();
        }
    }
}
