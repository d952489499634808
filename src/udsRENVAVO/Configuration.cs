namespace udsRENVAVO
{
    public static class Configuration
    {
        // Secilen J2534 arayuzunun adi (cmbDevices); secim yapilana kadar bos.
        public static string J2534DeviceType = "";
    }
}
