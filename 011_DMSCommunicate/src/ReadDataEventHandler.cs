/*
 * Callback signature for delivering read results as an integer mode plus untyped payload.
 */
namespace DMS.Communicate
{
    public delegate void ReadDataEventHandler(int mode, object data);
}
