/*
 * Plain record for one found device: shown name, kind, identifier.
 */
namespace EasyVCT
{
    using System;
    
    public class Device
    {
        public string Name;
        public DeviceType Type;
        public string DeviceID;
    }
}
