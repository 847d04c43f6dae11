namespace LANTEBEX.Service
{
    /// <summary>
    /// Battery numbers of the embedded controller.
    /// </summary>
    public enum BatteryIndex
    {
        QMainBattery = 0,
        QSecondaryBattery = 1,
        QDockingBattery = 2
    }
}
