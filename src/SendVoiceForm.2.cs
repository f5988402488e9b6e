namespace EasyVCT
{
    using System.Collections;

    public partial class SendVoiceForm
    {
        // TODO(mtp): placeholder signatures, to be implemented.
        private void findMtpDevices(ArrayList devices) { }
        private bool sendVoiceToMtpDevice(Device device) { return false; }
    }
}
