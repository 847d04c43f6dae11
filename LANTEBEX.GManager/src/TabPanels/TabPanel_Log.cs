/*
 * Declares a callback type that carries one log message string.
 */
namespace LANTEBEX.GManager.TabPanels {
    internal delegate void UpdateMsgLogHandler(string message);
}
