namespace DMS_Datas.Constants
{
    /// <summary>
    /// The colleagues the network decoding settings send to: MSG_NETWORK_DECODING is Communicate
    /// (DMS.Module's MainModes.Communication), which sends the decoder commands to the controller.
    /// </summary>
    public enum ARA_MESSAGES
    {
        MSG_NETWORK_DECODING = 0x0F100000
    }
}
