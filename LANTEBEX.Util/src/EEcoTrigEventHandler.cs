/*
 * Declares the handler signature for events carrying EEcoTriggerEventArgs.
 */
namespace LANTEBEX.Util
{
    public delegate void EEcoTriggerEventHandler(object sender, EEcoTriggerEventArgs e);
}
