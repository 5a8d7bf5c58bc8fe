using DMS.Module;

namespace DMS.Communicate
{
    /// <summary>
    /// The output-wall actions that OutSpliceWallOperation switches on: each is the code of that
    /// action in OutSpliceWallModes.
    /// </summary>
    public class ViewDefine
    {
        public const int OutPut_SetOutputType = (int)OutSpliceWallModes.OutputMap;
        public const int OutPut_ResetVideoWall = (int)OutSpliceWallModes.OutSet;
        public const int OUTPUT_GET_OUTCARD_TYPE = (int)OutSpliceWallModes.OutGet;
        public const int OUTPUT_SETOUT_RECTLIST = (int)OutSpliceWallModes.SetOutMap;
        public const int OUTPUT_INITCARDEXCEPTION = (int)OutSpliceWallModes.ResetInitCard;
        public const int OutPut_ClearVideoWall = (int)OutSpliceWallModes.OutSetClear;
        public const int OutPut_ResetOutMap = (int)OutSpliceWallModes.OutSetReset;
        public const int OUTPUT_GET_OUTLIST = (int)OutSpliceWallModes.OutGetList;
    }
}
