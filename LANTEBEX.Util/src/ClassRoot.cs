/*
 * Answers whether the system has a registration for the .pdf extension by opening
 * HKEY_CLASSES_ROOT keys through the native registry wrappers in RegOp. A missing key gives null
 * or false, while any other open failure is thrown as a Win32Exception. Each opened handle is
 * closed before returning.
 */
using System;

namespace LANTEBEX.Util
{
    public static class ClassRoot
    {
        /// <summary>
        /// Opens path with query-only access and reads one value. The result is null when the key
        /// is missing, the value is missing, the value is not a string, or the query throws.
        /// </summary>
        private static string GetStringValue(string path, string name)
        {
            string ret = null;
            UIntPtr key;
            int r = 0;

            if ((r = RegOp.RegOpenKeyEx(RegOp.HKEY_CLASSES_ROOT, path, 0, (int)RegOp.REGSAM.KEY_QUERY_VALUE, out key)) != RegOp.ERROR_SUCCESS)
            {
                if (r == RegOp.ERROR_FILE_NOT_FOUND)
                {
                    return ret;
                }

                throw new System.ComponentModel.Win32Exception(r);
            }

            try
            {
                object o = RegOp.RegQueryValue(key, name);

                //This returns null if the value not found
                if (o is string)
                {
                    ret = (string)o;
                }
            }
            catch { }
            finally
            {
                RegOp.RegCloseKey(key);
            }

            return ret;
        }

        /// <summary>
        /// True when HKEY_CLASSES_ROOT\.pdf has a string Content Type value or, failing that, when
        /// the key opens at all.
        /// </summary>
        public static bool IsPDFSuppot
        {
            get
            {
                if (GetStringValue(".pdf", "Content Type") != null)
                {
                    return true;
                }

                if (IsKeyExist(".pdf"))
                {
                    return true;
                }

                return false;
            }
        }

        private static bool IsKeyExist(string keyName)
        {
            bool ret = false;
            UIntPtr key;
            int r = 0;

            if ((r = RegOp.RegOpenKeyEx(RegOp.HKEY_CLASSES_ROOT, keyName,
                                 0, (int)RegOp.REGSAM.KEY_QUERY_VALUE, out key)) != RegOp.ERROR_SUCCESS)
            {
                if (r == RegOp.ERROR_FILE_NOT_FOUND)
                {
                    return ret;
                }

                throw new System.ComponentModel.Win32Exception(r);
            }

            ret = true;

            RegOp.RegCloseKey(key);

            return ret;
        }
    }
}
