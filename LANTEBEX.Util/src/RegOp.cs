/*
 * Declares the advapi32 registry functions with their handle, access and error constants, and
 * turns a raw value read into a managed object. RegQueryValue repeats RegQueryValueEx with a
 * doubling byte buffer until the data fits, then converts the bytes by the reported value type
 * into byte arrays, ints, longs, strings or string arrays. A missing value returns the caller's
 * default, while any other API error and any failure while decoding is raised as Win32Exception.
 * Callers open the key themselves with RegOpenKeyEx and must close it with RegCloseKey.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace LANTEBEX.Util
{
    internal static class RegOp
    {
        /// <summary>
        /// Predefined root key handles, passed as hKey to RegOpenKeyEx in place of an opened
        /// handle.
        /// </summary>
        public static readonly UIntPtr HKEY_CLASSES_ROOT = new UIntPtr(0x80000000);
        public static readonly UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
        public static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);
        public static readonly UIntPtr HKEY_USER = new UIntPtr(0x80000003);
        public static readonly UIntPtr HKEY_PERFORMANCE_DATA = new UIntPtr(0x80000004);
        public static readonly UIntPtr HKEY_CURRENT_CONFIG = new UIntPtr(0x80000005);
        public static readonly UIntPtr HKEY_DYN_DATA = new UIntPtr(0x80000006);
        public static readonly UIntPtr HKEY_PERFORMANCE_TEXT = new UIntPtr(0x80000050);
        public static readonly UIntPtr HKEY_PERFORMANCE_NLSTEXT = new UIntPtr(0x80000060);


        /// <summary>
        /// Win32 return codes compared against the results of the registry calls; ERROR_MORE_DATA
        /// means the supplied buffer was too small.
        /// </summary>
        public static readonly int ERROR_MORE_DATA = 0xEA;
        public static readonly int ERROR_FILE_NOT_FOUND = 0x2;
        public static readonly int ERROR_SUCCESS = 0x0;

        [Flags]
        public enum REGSAM : int
        {
            KEY_QUERY_VALUE = 0x0001,
            KEY_SET_VAL = 0x0002,
            KEY_CREATE_SUB_KEY = 0x0004,
            KEY_ENUMERATE_SUB_KEY = 0x0008,
            KEY_NOTIFY = 0x0010,
            KEY_CREATE_LINK = 0x0020,

            KEY_WOW64_32KEY = 0x0200,
            KEY_WOW64_64KEY = 0x0100,
            KEY_WOW64_RES = 0x0300,

            KEY_READ = 0x20019,
            KEY_WRITE = 0x20006,
            KEY_EXECUTE = 0x20019,
            KEY_ALL_ACCESS = 0xF003F,
        }

        /// <summary>
        /// Numbered from zero in the order of the Win32 value type codes, so the type returned by
        /// RegQueryValueEx can be cast straight to this enum, e.g. 1 is REG_SZ and 4 is REG_DWORD.
        /// </summary>
        public enum RegValueType : int
        {
            REG_NONE = 0,
            REG_SZ,
            REG_EXPAND_SZ,
            REG_BINARY,
            REG_DWORD,
            REG_DWORD_BIG_ENDIAN,
            REG_LINK,
            REG_MULTI_SZ,
            REG_RESOURCE_LIST,
            REG_FULL_RESOURCE_DESCRIPTOR,
            REG_RESOURCE_REQUIREMENTS_LIST,
            REG_QWORD
        }

        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        public static extern int RegOpenKeyEx(UIntPtr hKey,
                                              [In]String lpSubKey,
                                              int ulOptions,
                                              int samDesired,
                                              out UIntPtr phkResult);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegCloseKey(UIntPtr hKey);

        /// <summary>
        /// lpcbData carries the buffer size in bytes going in, and the size of the data, or the
        /// size needed, coming out.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegQueryValueEx(UIntPtr hKey,
                                                 [In]String lpValueName,
                                                 IntPtr lpReserved,
                                                 out int lpType,
                                                 [Out]byte[] lpData,
                                                 ref int lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegSetValueEx(UIntPtr hKey,
                                               [In]string lpValueName,
                                               IntPtr lpReserved,
                                               int dwType,
                                               IntPtr lpData,
                                               int cbData
                                               );

        /// <summary>
        /// Passing null as the default makes a missing value come back as null, which the callers
        /// test with a type check.
        /// </summary>
        public static object RegQueryValue(UIntPtr key, string name)
        {
            return RegQueryValue(key, name, null);
        }

        public static object RegQueryValue(UIntPtr key, string name, object dafaultValue)
        {
            int retval = 0;
            int type = 0;
            // Starts at 256 bytes; bufsize is the in/out length handed to the API, while buflen
            // tracks the real array size.
            int buflen = 256;
            int bufsize = buflen;

            byte[] byteBuffer = new byte[buflen];

            object o = null;

            while (ERROR_MORE_DATA == (retval =
                                       RegOp.RegQueryValueEx(key,
                                                        name,
                                                        IntPtr.Zero,
                                                        out type,
                                                        byteBuffer,
                                                        ref bufsize)))
            {
                try
                {
                    // Doubles the buffer, 256 to 512 to 1024 and so on, and resets bufsize, which
                    // the failed call overwrote, before retrying.
                    buflen *= 2;
                    bufsize = buflen;
                    byteBuffer = new byte[buflen];
                }
                catch (Exception e)
                {
                    throw new System.ComponentModel.Win32Exception(e.Message);
                }
            }

            // A missing value is not an error here; the caller's default is returned instead.
            if (retval == ERROR_FILE_NOT_FOUND || retval == ERROR_MORE_DATA)
            {
                return dafaultValue;
            }

            if (retval != ERROR_SUCCESS)
            {
                throw new System.ComponentModel.Win32Exception(retval);
            }
            else
            {
                try
                {
                    switch ((RegValueType)type)
                    {
                        case RegValueType.REG_NONE:
                        case RegValueType.REG_BINARY:

                            // After success bufsize holds the stored byte count, so only that many
                            // bytes are copied out of the larger buffer.
                            byte[] byteArray = new byte[bufsize];
                            Buffer.BlockCopy(byteBuffer, 0, byteArray, 0, bufsize);
                            o = byteArray;
                            break;
                        case RegValueType.REG_DWORD:
                            // Little-endian assembly of the first four bytes: bytes 01 02 00 00
                            // give 0x00000201, which is 513.
                            int intValue = (int)byteBuffer[0] |
                                            (int)byteBuffer[1] << 8 |
                                                (int)byteBuffer[2] << 16 |
                                                    (int)byteBuffer[3] << 24;

                            o = intValue;
                            break;
                        case RegValueType.REG_DWORD_BIG_ENDIAN:
                            // Same bytes read most significant first: 01 02 00 00 give 0x01020000.
                            int intValue2 = (int)byteBuffer[3] |
                                            (int)byteBuffer[2] << 8 |
                                                (int)byteBuffer[1] << 16 |
                                                    (int)byteBuffer[0] << 24;

                            o = intValue2;
                            break;
                        case RegValueType.REG_QWORD:

                            // Copies the data into unmanaged memory and reads eight bytes from
                            // there in the machine's native byte order.
                            IntPtr ptrValue = Marshal.AllocHGlobal(bufsize);
                            Marshal.Copy(byteBuffer, 0, ptrValue, bufsize);
                            long longValue = Marshal.ReadInt64(ptrValue);
                            Marshal.FreeHGlobal(ptrValue);
                            o = longValue;
                            break;
                        case RegValueType.REG_SZ:
                            System.Text.Encoding ec = Encoding.Unicode;
                            // Decodes bufsize bytes as UTF-16 and drops trailing null characters,
                            // so a value stored as a, b and a terminator in six bytes comes back
                            // as ab.
                            string sValue = ec.GetString(byteBuffer, 0, bufsize).TrimEnd('\0');

                            o = sValue;
                            break;
                        case RegValueType.REG_EXPAND_SZ:
                            ec = Encoding.Unicode;
                            sValue = ec.GetString(byteBuffer, 0, bufsize).TrimEnd('\0');
                            // Environment variable references such as %SystemRoot% are expanded
                            // using the current process environment.
                            o = Environment.ExpandEnvironmentVariables(sValue);
                            break;
                        case RegValueType.REG_MULTI_SZ:
                            List<string> values = new List<string>();
                            ec = Encoding.Unicode;
                            string s = ec.GetString(byteBuffer, 0, bufsize);

                            int start = 0;
                            // Splits on null characters, and the loop stops at the first empty
                            // entry, which is where the double null terminator ends the list; a,
                            // null, bc, null, null gives a and bc.
                            int n = s.IndexOf('\0', start);
                            while (n > start)
                            {
                                values.Add(s.Substring(start, n - start));
                                start = n + 1;
                                n = s.IndexOf('\0', start);
                            }
                            o = values.ToArray();
                            break;

                        default:

                            // Other types, such as REG_LINK or the resource lists, are not
                            // decoded; this exception, like any decoding failure, is rewrapped
                            // below as a Win32Exception carrying only the message.
                            throw new NotSupportedException();

                    }
                }
                catch (Exception e)
                {
                    throw new System.ComponentModel.Win32Exception(e.Message);
                }
            }

            return o;
        }
    }
}
