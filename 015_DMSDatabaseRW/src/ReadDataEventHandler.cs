/*
 * Callback signature taking a numeric mode and an untyped data object.
 */
using System;

namespace DMS.DatabaseRW
{
    public delegate void ReadDataEventHandler(int mode, Object data);
}
