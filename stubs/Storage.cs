// Stand-in for Xbox 360 storage (Microsoft.Xna.Framework.Storage), which MonoGame lacks:
// the game's own files are in its folder, and the exception the code catches when the
// storage device is gone.
using System;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageContainer
    {
        public static string TitleLocation { get { return AppContext.BaseDirectory; } }
    }

    public class StorageDeviceNotConnectedException : Exception
    {
    }
}
