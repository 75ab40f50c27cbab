namespace Zalvotia.Ics.Face.Enums
{
    /// <summary>
    /// Kind of face device.
    /// </summary>
    public enum FaceClientType
    {
        Face = 0,
        FaceTemperature = 1
    }

    /// <summary>
    /// Whether a device checks people in or out.
    /// </summary>
    public enum FaceDirection
    {
        In = 0,
        Out = 1
    }

    /// <summary>
    /// Record filter by person kind; the first value, the filter's default, means all.
    /// </summary>
    public enum FaceRecordStrangerType
    {
        All = 0,
        Employee = 1,
        Stranger = 2
    }
}
