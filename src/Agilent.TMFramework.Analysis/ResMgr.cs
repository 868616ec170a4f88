/*
 * Supplies this library's localized strings and objects through one shared ResourceManager that is
 * created on first use. Each accessor checks the cached field, calls InitResourceManager if it is
 * still null, then delegates the lookup, so callers never need to initialize it first.
 */
using System;
using System.Globalization;
using System.Resources;

namespace Agilent.TMFrameworkInternal
{
    /// <summary>
    /// ResMgr is an internal utility class for providing a <see cref="ResourceManager"/> object.
    /// </summary>
    internal sealed class ResMgr
    {
        /// <summary>
        /// The private constructor stops instances; all members are static.
        /// </summary>
        private ResMgr()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (s_rm == null)
                    InitResourceManager();
                return s_rm;
            }
        }

        // Returns a cached resource manager for this library
        //
        private static ResourceManager InitResourceManager()
        {
            Type sourceClass;
            string baseName;

            if (s_rm == null)
            {
                sourceClass = typeof(ResMgr);
                lock (sourceClass)
                {
                    // Checking again inside the lock means a thread that waited while another
                    // created the manager reuses it rather than replacing it.
                    if (s_rm == null)
                    {
                        // The resources must be embedded in this type's assembly under its
                        // namespace plus ".Res", or lookups fail at run time.
                        baseName = sourceClass.Namespace + ".Res";
                        s_rm = new ResourceManager(baseName, sourceClass.Module.Assembly);
                    }
                }
            }
            return s_rm;
        }

        internal static String GetString(String name)
        {
            if (s_rm == null)
                InitResourceManager();
            return s_rm.GetString(name);
        }

        internal static String GetString(String name, CultureInfo culture)
        {
            if (s_rm == null)
                InitResourceManager();
            return s_rm.GetString(name, culture);
        }

        internal static Object GetObject(String name)
        {
            if (s_rm == null)
                InitResourceManager();
            return s_rm.GetObject(name);
        }

        internal static Object GetObject(String name, CultureInfo culture)
        {
            if (s_rm == null)
                InitResourceManager();
            return s_rm.GetObject(name, culture);
        }

        // Fields
        private static ResourceManager s_rm;
    }
}
