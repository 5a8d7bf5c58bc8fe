namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The licence dialog's message codes: the licence query and the licence time it sends (the
    /// mediator hands both to the device), and the code its licence reply comes back under.
    /// </summary>
    public enum SeriaNumberDefinition
    {
        HelpControlVersionViewModel = 248845569,
        HandnalLicViewModelGetLic = 260046980,
        HandnalLicViewModelSetLic = 260046981
    }
}
