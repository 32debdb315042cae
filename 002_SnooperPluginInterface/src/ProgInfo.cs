using System;

namespace SnooperPlugin.Interface
{
    /// <summary>
    /// Class holding information about plugin 
    /// </summary>
    public class ProgInfo
    {
        /// <summary>
        /// Holding plugin version as Major.Minor.Release.Build
        /// </summary>
        public string Version;

        /// <summary>
        /// Holding plugin Name
        /// </summary>
        public string Name;

        /// <summary>
        /// Holding plugin short description
        /// </summary>
        public string Description;
    }
}
