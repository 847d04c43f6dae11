namespace LANTEBEX.Service
{
    /// <summary>
    /// What DisableECO(int) does besides leaving ECO: LidOpen leaves the brightness to the power
    /// scheme (Vista and later), RestoreBrightnessLevel first keeps the active power scheme as
    /// the ECO-off scheme when ECO is already off, KeepBrightnessLevel never touches the
    /// brightness.
    /// </summary>
    public enum DisableEcoNextOption
    {
        UserRequest = 0,
        LidOpen = 1,
        RestoreBrightnessLevel = 2,
        KeepBrightnessLevel = 3
    }
}
