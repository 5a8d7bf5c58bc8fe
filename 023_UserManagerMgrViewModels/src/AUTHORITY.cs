/*
 * Numbers the user authority levels: NONE is zero, then ADMIN, OPERATOR and WATCHKEEPER are one to
 * three.
 */
namespace UserManagerMgr.ViewModels
{
    public enum AUTHORITY
    {
        NONE=0,
        ADMIN,
        OPERATOR,
        WATCHKEEPER
    }
}
