/*
 * Defines a single command code, Resolution, with the value 0x0EBB0701.
 */
namespace DMS.Module
{
    public enum WindowAddSignalBtnModes
    {
        Resolution = 0x0EBB0701

    }
}
