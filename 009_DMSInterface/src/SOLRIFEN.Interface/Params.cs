namespace SOLRIFEN.Interface
{
    /// <summary>
    /// The signed-in user under the socket layer's namespace: the same static fields as
    /// DMS.Interface.Params, which the login sets.
    /// </summary>
    public class Params : DMS.Interface.Params
    {
    }
}
