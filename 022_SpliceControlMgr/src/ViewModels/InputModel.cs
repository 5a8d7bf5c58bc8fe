namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// What an input that can switch (reported with 2 or 3) shows: its own picture or the
    /// controller's test picture (CMDSetSignalModel's model byte).
    /// </summary>
    public enum InputModel
    {
        INTERNALINPUT = 2,
        INTERNALTEST = 3
    }
}
