namespace AudioViewer
{
    static class Program
    {
        /// <summary>
        /// AudioViewer.exe [FILE]: opens the sound editor, with FILE when one is given.
        /// </summary>
        static void Main(string[] args)
        {
            AudioViewerFormThread.Show(args.Length > 0 ? args[0] : null).Join();
        }
    }
}
