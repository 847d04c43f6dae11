/*
 * Loads a monitor's EDID bytes from the registry once in the constructor, and the properties
 * decode fixed EDID fields from them on each read. If the path is empty or the key or value is
 * missing, _edid stays null. ManufacturerID then returns an empty string, while the other
 * properties index _edid directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

namespace LANTEBEX.Util
{
    public class Monitor
    {
        private string _deviceInstPath;
        private List<byte> _edid;

        public Monitor(string deviceinstPath)
        {
            if (string.IsNullOrEmpty(deviceinstPath))
            {
                return;
            }

            _deviceInstPath = deviceinstPath;
            // The key opened is HKLM\SYSTEM\CurrentControlSet\Enum\<instance path>\Device
            // Parameters, where the raw EDID is stored as a binary value; OpenSubKey with one
            // argument opens it read-only.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\" + deviceinstPath + "\\Device Parameters"))
            {
                if (key != null)
                {
                    object value = key.GetValue("EDID");
                    if (value != null)
                    {
                        _edid = new List<byte>((byte[]) value);
                    }
                    key.Close();
                }
            }
        }

        private string GetMfgId()
        {
            string mfgId = "";
            int manufacturerCode = 0;
            if (_edid != null && _edid.Count > 0)
            {
                // Bytes 8 and 9 form a big-endian word holding three 5-bit letter codes, where 1
                // means 'A', so adding 0x40 turns 1 into 0x41. Example: bytes 0x04, 0x21 give
                // 0x0421, which splits into 1, 1 and 1, producing "AAA".
                manufacturerCode = _edid[8] << 8;
                manufacturerCode += _edid[9];
                //commpare with http://msdn.microsoft.com/en-us/library/windows/hardware/gg463441.aspx
                StringBuilder str = new StringBuilder();
                str.Append(Convert.ToChar(((manufacturerCode & 0x7C00) >> 10) + 0x40));
                str.Append(Convert.ToChar(((manufacturerCode & 0x3E0) >> 5) + 0x40));
                str.Append(Convert.ToChar((manufacturerCode & 0x1F) + 0x40));
                mfgId = str.ToString();
            }
            return mfgId;
        }


        public string ManufacturerID
        {
            get
            {
                return GetMfgId();
            }
        }

        public int ProductID
        {
            get
            {
                // BitConverter reads bytes 10 to 13 in machine byte order, and the mask keeps
                // bytes 10 and 11. On a little-endian machine, bytes 0x34, 0x12 give product
                // 0x1234.
                return (BitConverter.ToInt32(_edid.ToArray(), 10) & 0xFFFF);
            }
        }

        public int SerialID
        {
            get
            {
                // Bytes 12 to 15 form the 32-bit serial number, read in machine byte order.
                return BitConverter.ToInt32(_edid.ToArray(), 12);
            }
        }

        //manufacture data
        public int ManufactureWeek
        {
            get
            {
                return _edid[16];
            }
        }

        public int ManufactureYear
        {
            get
            {
                // EDID stores the year as an offset from 1990, so byte 17 equal to 30 gives 2020.
                return 1990 + _edid[17];
            }
        }

        public int EDIDVersion
        {
            get
            {
                // Bytes 18 and 19 are the EDID version and revision; for example, 1 and 4 mean
                // EDID 1.4.
                return _edid[18];
            }
        }

       
        public int EDIDRevision
        {
            get
            {
                return _edid[19];
            }
        }
    }
}
