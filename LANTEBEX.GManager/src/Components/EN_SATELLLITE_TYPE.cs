namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// Satellite system of a satellite, as NmeaInterpreter reports it (the last argument of
    /// SatelliteReceived). The GPS page feeds 0 to the GPS graph, 1 to the BeiDou graph and 2 to
    /// the GLONASS graph; the map and the graphs colour GLS and GAL apart from the rest.
    /// </summary>
    public enum EN_SATELLLITE_TYPE
    {
        GPS = 0,
        BDS = 1,
        GLS = 2,
        GAL = 3
    }
}
