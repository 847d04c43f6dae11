namespace LANTEBEX.GManager.TabPanels
{   
    /// <summary>更新訊息回傳</summary>
    internal delegate void UpdateMsgLogHandler(string message);
}
