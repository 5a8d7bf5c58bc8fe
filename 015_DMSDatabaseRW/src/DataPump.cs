/*
 * Carries one queued request: Mode selects the handler and Data is an untyped payload that each
 * handler casts to the type its Mode expects.
 */
namespace DMS.DatabaseRW
{
    public class DataPump
    {
        int _mode;
        object _data;
        public int Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }
        public object Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
    }
}
