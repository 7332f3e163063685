// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Storage): StorageContainer.TitleLocation, the folder
// the program runs from (where its files and content lie), without a trailing separator.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageContainer
    {
        public static string TitleLocation
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }
    }
}
