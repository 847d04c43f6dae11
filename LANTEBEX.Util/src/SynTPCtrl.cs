using System;
using LANTEBEX.SYNCTRLLib;

namespace LANTEBEX.Util
{
    public static class SynTPCtrl
    {
        private static LANTEBEX.SYNCTRLLib.SynAPICtrl synTPApiCtrl = null;
        private static LANTEBEX.SYNCTRLLib.SynDeviceCtrl synTPDevCtrl = null;
        private static Object OpLock = new Object();

        public static bool init()
        {
            lock (OpLock)
            {
                int deviceHandle;

                try
                {
                    synTPApiCtrl = new SynAPICtrlClass();
                    synTPDevCtrl = new SynDeviceCtrlClass();

                    synTPApiCtrl.Initialize();
                    synTPApiCtrl.Activate();

                    deviceHandle = synTPApiCtrl.FindDevice(SynConnectionType.SE_ConnectionAny, SynDeviceType.SE_DeviceTouchPad, -1);

                    synTPApiCtrl.Deactivate();
                    if (deviceHandle < 0)
                        return false;

                    synTPDevCtrl.Select(deviceHandle);
                    synTPDevCtrl.Deactivate();
                }
                catch
                {
                    synTPApiCtrl = null;
                    synTPDevCtrl = null;
                    return false;
                }
                return true;
            }
        }

        public static bool reInit()
        {
            lock (OpLock)
            {
                int deviceHandle;

                try
                {
                    if (synTPApiCtrl != null)
                        synTPApiCtrl = null;
                    synTPApiCtrl = new SynAPICtrlClass();

                    if (synTPDevCtrl != null)
                        synTPDevCtrl = null;
                    synTPDevCtrl = new SynDeviceCtrlClass();

                    synTPApiCtrl.Initialize();
                    synTPApiCtrl.Activate();

                    deviceHandle = synTPApiCtrl.FindDevice(SynConnectionType.SE_ConnectionAny, SynDeviceType.SE_DeviceTouchPad, -1);

                    synTPApiCtrl.Deactivate();
                    if (deviceHandle < 0)
                        return false;

                    synTPDevCtrl.Select(deviceHandle);
                    synTPDevCtrl.Deactivate();
                }
                catch
                {
                    synTPApiCtrl = null;
                    synTPDevCtrl = null;
                    return false;
                }
                return true;
            }
        }


        public static bool isTouchPadOn()
        {
            bool enabled = false;

            if (synTPApiCtrl == null || synTPDevCtrl == null)
            {
                if (init() == false)
                    return false;
            }


            lock (OpLock)
            {
                try
                {
                    synTPDevCtrl.Activate();

                    if (synTPDevCtrl.GetLongProperty(SynDeviceProperty.SP_DisableState) == 0)
                        enabled = true;
                    else
                        enabled = false;

                    synTPDevCtrl.Deactivate();
                }
                catch
                {
                    synTPApiCtrl = null;
                    synTPDevCtrl = null;
                    return false;
                }
            }

            return enabled;
        }

        public static bool hasTouchPad()
        {
            if (synTPApiCtrl == null || synTPDevCtrl == null)
                return init();

            lock (OpLock)
            {
                try
                {
                    int deviceHandle;
                    synTPApiCtrl.Activate();

                    deviceHandle = synTPApiCtrl.FindDevice(SynConnectionType.SE_ConnectionAny, SynDeviceType.SE_DeviceTouchPad, -1);

                    synTPApiCtrl.Deactivate();
                    if (deviceHandle < 0)
                        return false;

                    synTPDevCtrl.Select(deviceHandle);
                    synTPDevCtrl.Deactivate();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        public static bool enableTouchPad(bool enable)
        {
            if (synTPApiCtrl == null || synTPDevCtrl == null)
            {
                if (init() == false)
                    return false;
            }

            lock (OpLock)
            {
                try
                {
                    synTPDevCtrl.Activate();
                    if (synTPDevCtrl.GetLongProperty(SynDeviceProperty.SP_DisableState) == 0)
                    {
                        if (enable == false)
                            synTPDevCtrl.SetLongProperty(SynDeviceProperty.SP_DisableState, 1);
                    }
                    else
                    {
                        if (enable == true)
                            synTPDevCtrl.SetLongProperty(SynDeviceProperty.SP_DisableState, 0);
                    }
                    synTPDevCtrl.Deactivate();
                }
                catch
                {
                    synTPApiCtrl = null;
                    synTPDevCtrl = null;
                    return false;
                }
            }
            return true;
        }
    
        public static bool toggleTouchPad()
        {
            if (synTPApiCtrl == null || synTPDevCtrl == null)
            {
                if (init() == false)
                    return false;
            }
           
            lock(OpLock)
            {
                try
                {
                    synTPDevCtrl.Activate();
                    if (synTPDevCtrl.GetLongProperty(SynDeviceProperty.SP_DisableState) == 0)
                        synTPDevCtrl.SetLongProperty(SynDeviceProperty.SP_DisableState, 1);
                    else
                        synTPDevCtrl.SetLongProperty(SynDeviceProperty.SP_DisableState, 0);
                    synTPDevCtrl.Deactivate();
                }
                catch
                {
                    synTPApiCtrl = null;
                    synTPDevCtrl = null;
                    return false;
                }
            }
            return true;
        }
    }
}
