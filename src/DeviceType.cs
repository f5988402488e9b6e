namespace EasyVCT
{
    /// <summary>
    /// How a GPS unit is reached: as a drive with a Garmin folder, or through the MTP device API.
    /// </summary>
    public enum DeviceType
    {
        MassStorage,
        Mtp
    }
}
