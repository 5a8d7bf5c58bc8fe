namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The plugin's name for PELRIMEX.MVVMUtils' dialog maker: InputDFunc.NewDialog is
    /// Dialog.NewDialog.
    /// </summary>
    public class InputDFunc : PELRIMEX.MVVMUtils.Controls.Dialog
    {
    }
}
