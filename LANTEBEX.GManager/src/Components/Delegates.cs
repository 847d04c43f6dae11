using System;

namespace LANTEBEX.GManager.Components
{
    #region 一般用
    /// <summary>設定被更動的訊息</summary>
    [Serializable]
    public delegate void SettingChangedHandler();

    /// <summary>重設設定的訊息</summary>
    [Serializable]
    public delegate void SettingClearedHandler();
    #endregion

    #region LANTEBEX 事件用
    /// <summary>事件記錄</summary>
    [Serializable]
    public delegate void LantebexEventHandler(string[] parameters);
    #endregion LANTEBEX 事件用
}
