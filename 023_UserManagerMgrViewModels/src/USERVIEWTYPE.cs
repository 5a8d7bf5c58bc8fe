/*
 * Two view modes: ADD (0) and EDIT (1).
 */
namespace UserManagerMgr.ViewModels
{
    public enum USERVIEWTYPE
    {
        ADD,
        EDIT
    }
}
